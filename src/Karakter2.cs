using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;      //Scene geçiþi

/// <summary>
/// Player for the square level: the prize appears once two squares reach their bases.
/// </summary>
public class Karakter2 : MonoBehaviour
{
    public float speed = 4.0f;      //Hareket hýzý    #ilk deðer speed

    Rigidbody2D rb;

    public Text can;                //can yazýsý için deðiþken
    public int cansayisi;           //sayý yazýlabilmesi için

    /// <summary>
    /// Static so the square scripts can raise it; it outlives the scene and is reset in Start.
    /// </summary>
    public static int karesayilari; //kare yazýlarýnýn yazilabilmesi için, static olmadan baska scriptte degisken db

    public GameObject odul;         //Ödülün varlýðý

    void Start()
    {
        transform.position = new Vector2(-8.498f, -0.451f);            //Baþlangýç konumu
        cansayisi = 3;                                                 //Canlar burada tanýmlandý
        // Must be reset here because a static value survives scene reloads.
        karesayilari = 0;                                              //Kareler burada tanýmlandý
        odul.gameObject.SetActive(false);                              //Ödül baþlangýçta gizli
    }

    void Update()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");            //Karakter kontrolü
        float moveVertical = Input.GetAxis("Vertical");

        Vector2 move = new Vector2(moveHorizontal, moveVertical);
        transform.Translate(move * speed * Time.deltaTime);            //Karakterin yön tayini         



        // Needs exactly 2, one from each square script that feeds this counter.
        if (karesayilari == 2)                                          //kare sayacý
        {
            odul.gameObject.SetActive(true);                           //kareleri toplayýnca ödülü gösteriyor
        }

        if (cansayisi == 0)                                            //Can sayacý
        {
            // Losing all lives reloads this same level.
            SceneManager.LoadScene("Level2");                          //Canlar bitince Level 2 e geçiþ
        }

    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Engeller"))                //Engele çarpma olayý
        {
            // Teleports rather than moving through physics, so the hit cannot repeat from the same
            // overlap.
            transform.position = new Vector2(-8.498f, -0.451f);        //Çarpýnca baþlangýç noktasýna koyuyor
            cansayisi--;                                               //Can bir azaltýyor
            can.text = cansayisi.ToString();                           //ve textte gösteriyor

        }
    }
}
