using UnityEngine;
using UnityEngine.UI;                   //UI i üstüne ekle

/// <summary>
/// Square that adds to Karakter3's counter when it touches its blue base.
/// </summary>
public class MaviKare : MonoBehaviour
{
    public Text kare;                   //Kare sayarý yazýsý için
    private Rigidbody2D rb;             //Base toplanýnca kare silndiginden deðiþken

    // Start is called before the first frame update
    void Start()
    {
        // Only the Rigidbody2D is kept, since that is what gets removed.
        rb = GetComponent<Rigidbody2D>();   //Rigidbody melerini çaðýrma
    }   
    
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("MaviBase")) //Kareler base e deðiyorsa
        { 
        Karakter3.karesayilari++;                       //Sayý artýyor
        kare.text = Karakter3.karesayilari.ToString();  //Arttýkça ayný zamanda text deiþiyor
        // Removes the physics body only, so the square stays visible but cannot be pushed.
        Destroy(rb);                                    //Base e deyince kare siliniyor
        }
    }
}
