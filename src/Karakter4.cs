using UnityEngine;


/// <summary>
/// Movement only, with no lives, pickups or physics.
/// </summary>
public class Karakter4 : MonoBehaviour
{
    public float speed = 4.0f;      //Hareket hýzý    #ilk deðer speed

    

    void Start()
    {
        
    }

    void Update()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");            //Karakter kontrolü
        float moveVertical = Input.GetAxis("Vertical");

        Vector2 move = new Vector2(moveHorizontal, moveVertical);
        // Translate moves in local space, so a rotated object moves along its own axes.
        transform.Translate(move * speed * Time.deltaTime);            //Karakterin yön tayini


        
    }

   
}
