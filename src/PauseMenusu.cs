using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Pause and level-end overlay. seviyebitis blocks ESC once the level is done, so the end screen
/// cannot be closed.
/// </summary>
public class PauseMenusu : MonoBehaviour
{
    public GameObject arkaPlan;
    public GameObject baslikArkaplani;

    public Text pauseBaslik;
    public Button ileriseviye;
    public Button yeniden;
    public Button anamenu;

    public bool menuacikmi;
    public bool seviyebitis;

    // Start is called before the first frame update
    void Start()
    {
        // Everything starts hidden; ileriseviye is shown only by Bitis.
        menuacikmi = false;
        arkaPlan.gameObject.SetActive(false);
        baslikArkaplani.gameObject.SetActive(false);
        pauseBaslik.gameObject.SetActive(false);
        ileriseviye.gameObject.SetActive(false);
        yeniden.gameObject.SetActive(false);
        anamenu.gameObject.SetActive(false);
        seviyebitis = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The two branches only differ on menuacikmi, so one ESC press either opens or closes the
        // menu, never both.
        if (Input.GetKeyDown(KeyCode.Escape) && !menuacikmi && !seviyebitis)    //ESC tuþu
        {
            Acmak();       //Fonksiyon ada gider
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && menuacikmi && !seviyebitis)     //2. kez ESC tuþu
        {
            Kapatmak();    //Fonksiyon ada gider
        }
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Needs a trigger collider on this object that reaches the prize.
        if (collision.gameObject.CompareTag("Odul"))    //Ödülle temas durduma
        {
            seviyebitis = true;         //Durdurmayý aktif kýlýyor
            Bitis();                    //Fonks.ada gidiyor
        }
    }

    /// <summary>
    /// Pause view without the next-level button.
    /// </summary>
    public  void Acmak()
    {
        arkaPlan.gameObject.SetActive(true);            //arkaplaný aktif hale getiriyor
        baslikArkaplani.gameObject.SetActive(true);     //arkaplaný aktif hale getiriyor
        pauseBaslik.gameObject.SetActive(true);         //yazýyý aktif hale getiriyor
        yeniden.gameObject.SetActive(true);             //butonu aktif hale getiriyor
        anamenu.gameObject.SetActive(true);             //butonu aktif hale getiriyor
        menuacikmi = true;                              //durdurduðunu belirtiyor
        // Stops Update-driven movement through deltaTime and the FixedUpdate spawners.
        Time.timeScale = 0;                             //oyunu durduruyor
    }

    public  void Kapatmak()
    {
        menuacikmi = false;
        arkaPlan.gameObject.SetActive(false);           //arkaplaný gizliyor
        baslikArkaplani.gameObject.SetActive(false);    //arkaplaný gizliyor
        pauseBaslik.gameObject.SetActive(false);        //yazýyý gizliyor
        // Also hides the next-level button, though it stays unreachable after Bitis because ESC is
        // blocked then.
        ileriseviye.gameObject.SetActive(false);        //butonu gizliyor
        yeniden.gameObject.SetActive(false);            //butonu gizliyor
        anamenu.gameObject.SetActive(false);            //butonu gizliyor
        Time.timeScale = 1;                             //oyunu devam ettiriyor
    }

    /// <summary>
    /// Level-end view; same as Acmak plus the next-level button.
    /// </summary>
    public void Bitis()
    {
        arkaPlan.gameObject.SetActive(true);            //arkaplaný aktif hale getiriyor
        baslikArkaplani.gameObject.SetActive(true);     //arkaplaný aktif hale getiriyor
        pauseBaslik.gameObject.SetActive(true);         //yazýyý aktif hale getiriyor
        yeniden.gameObject.SetActive(true);             //butonu aktif hale getiriyor
        ileriseviye.gameObject.SetActive(true);         //butonu aktif hale getiriyor
        anamenu.gameObject.SetActive(true);             //butonu aktif hale getiriyor
        menuacikmi = true;                              //durdurduðunu belirtiyor
        Time.timeScale = 0;                             //oyunu durduruyor
    }
}
