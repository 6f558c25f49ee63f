/*
 * Destroys the assigned top object when anything tagged Topcu enters this trigger.
 */
using UnityEngine;

public class TopKesmek : MonoBehaviour
{
    public GameObject top;
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Topcu"))   //Top bitmesi
        {
            Destroy(top);       //Tanýmlý topu silmek
        }
    }

}
