using UnityEngine;
using UnityEngine.UI;                   //UI i üstüne ekle

/// <summary>
/// Square that adds to Karakter2's counter when it touches its green base.
/// </summary>
public class YesilKare : MonoBehaviour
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
        if (collision.gameObject.CompareTag("YesilBase")) //Kareler base e deðiyorsa
        { 
        Karakter2.karesayilari++;                       //Sayý artýyor
        kare.text = Karakter2.karesayilari.ToString();  //Arttýkça ayný zamanda text deiþiyor
        // Removes the physics body only; the object stays in the scene, so it can no longer be
        // pushed.
        Destroy(rb);                                    //Base e deyince kare siliniyor
        }
    }
}
