/*
 * Hides the altin object once something tagged Karakter enters this trigger.
 */
using UnityEngine;

public class Altin1 : MonoBehaviour
{
    public GameObject altin;
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Karakter"))
        { 
        altin.gameObject.SetActive(false);
        }
    }
}
