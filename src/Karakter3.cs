using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;      //Scene geçiþi

/// <summary>
/// Player for the third level: the prize needs both two squares and three gold.
/// </summary>
public class Karakter3 : MonoBehaviour
{
    public float speed = 4.0f;      //Hareket hýzý    #ilk deðer speed

    Rigidbody2D rb;

    public Text can;                //can yazýsý için deðiþken
    public int cansayisi;           //sayý yazýlabilmesi için

    public Text altin;              //altýn yazýsý için deðiþken
    public int altinsayisi;         //altýn yazýlabilmesi için

    /// <summary>
    /// Static so MaviKare and SiyahKare can raise it; it is kept apart from Karakter2's counter.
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

        // Both counts must match exactly; going past either target keeps the prize hidden.
        if (karesayilari == 2 && altinsayisi == 3)                     //kare ve altýn sayacý
        { 
        odul.gameObject.SetActive(true);                               //kareleri toplayýnca ödülü gösteriyor
        }


        if (cansayisi == 0)                                            //Can sayacý
        {
            // Losing all lives reloads this same level.
            SceneManager.LoadScene("Level3");                          //Canlar bitince Level 3 e geçiþ
        }
        
    }

    /// <summary>
    /// This player has no prize handler, so taking the prize is left to other components.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Engeller"))                //Engele çarpma olayý
        {
            transform.position = new Vector2(-8.498f, -0.451f);        //Çarpýnca baþlangýç noktasýna koyuyor
            cansayisi--;                                               //Can bir azaltýyor
            can.text = cansayisi.ToString();                           //ve textte gösteriyor
            
        }

        if (collider.gameObject.CompareTag("Altınlar"))                 //Altýnlara temas etme
        { 
        altinsayisi++;                                                  //Sayýyý topladýkça artýrýyor
        altin.text = altinsayisi.ToString();                            //ve textte gösteriyor
        }
    }
}
