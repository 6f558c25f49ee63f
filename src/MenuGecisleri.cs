/*
 * Public handlers that load named scenes or quit the application. The level, win and credit loads
 * also set Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuGecisleri : MonoBehaviour
{
    public void LevellereGecis()
    { 
    SceneManager.LoadScene("Leveller");
    }

    public void AnaMenuyeGecis()
    { 
    SceneManager.LoadScene("MainMenu");
    }

    public void Cikis()
    { 
    Application.Quit();
    }

    public void Level1()
    {
    SceneManager.LoadScene("SampleScene");
    // Time.timeScale is global and stays set across scene loads, so a level left paused at 0 would
    // start frozen.
    Time.timeScale = 1;
    }

    public void Level2()
    {
    SceneManager.LoadScene("Level2");
    Time.timeScale = 1;
    }

    public void Level3()
    {
    SceneManager.LoadScene("Level3");
    Time.timeScale = 1;
    }

    public void WinRound()
    {
    SceneManager.LoadScene("winround");
    Time.timeScale = 1;
    }
    public void Credit()
    { 
    SceneManager.LoadScene ("Credit");
    Time.timeScale = 1;
    }

}
