using UnityEngine;
using UnityEngine.UI;                   //UI i üstüne ekle
using UnityEngine.SceneManagement;      //Scene geçiþi

/// <summary>
/// Player for the first level: moves freely, loses a life on obstacles, counts gold, and shows the
/// prize once three gold are taken.
/// </summary>
public class Karakter : MonoBehaviour
{
    public float speed = 4.0f;      //Hareket hýzý    #ilk deðer speed

    Rigidbody2D rb;

    public Text can;                //can yazýsý için deðiþken
    public int cansayisi;           //sayý yazýlabilmesi için

    public Text altin;              //altýn yazýsý için deðiþken
    public int altinsayisi;         //altýn yazýlabilmesi için
    
    public GameObject odul;         //Ödülün varlýðý
    
    void Start()
    {
        // The same start point is reused on every obstacle hit, so both places must change
        // together.
        transform.position = new Vector2(-8.498f, -0.451f);            //Baþlangýç konumu
        cansayisi = 3;                                                 //Canlar burada tanýmlandý
        altinsayisi = 0;                                               //Altýnlar burada tanýmlandý
        odul.gameObject.SetActive(false);                              //Ödül baþlangýçta gizli
    }

    void Update()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");            //Karakter kontrolü
        float moveVertical = Input.GetAxis("Vertical");

        Vector2 move = new Vector2(moveHorizontal, moveVertical);
        transform.Translate(move * speed * Time.deltaTime);            //Karakterin yön tayini

        
        // Exact equality: if gold is counted past 3 the prize is still left as it was, since it is
        // never hidden again.
        if (altinsayisi == 3)                                          //Altýn sayacý
        { 
        odul.gameObject.SetActive(true);                               //altýnlarý toplayýnca ödülü gösteriyor
        }


        // Runs every frame, so the scene load is requested as soon as lives reach zero; a value
        // below zero would never match.
        if (cansayisi == 0)                                            //Can sayacý
        {
            SceneManager.LoadScene("SampleScene");                     //Canlar bitince Level 1 e geçiþ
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

        if (collider.gameObject.CompareTag("Altınlar"))                 //Altýnlara temas etme
        { 
        altinsayisi++;                                                  //Sayýyý topladýkça artýrýyor
        altin.text = altinsayisi.ToString();                            //ve textte gösteriyor
        }

        if (collider.gameObject.CompareTag("Odul"))                     //Ödüle temas: oyunu donduruyor
        { 
        // Freezes the game; timeScale stays 0 until a menu button sets it back to 1.
        Time.timeScale = 0;                                             //Oyunu durdurur
        }
    }
}
