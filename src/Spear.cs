/*
 * A thrown spear that, on Start, pushes itself along the tagged MaskMan's direction to the player,
 * and destroys itself on touching an Untagged collider.
 */
using UnityEngine;

public class Spear : MonoBehaviour
{
    MaskMan dusmankontrol;
    private Rigidbody2D fizik;
    // Start is called before the first frame update
    void Start()
    {
       dusmankontrol= GameObject.FindGameObjectWithTag("MaskMan").GetComponent<MaskMan>();
       fizik=GetComponent<Rigidbody2D>();

       fizik.AddForce(dusmankontrol.getYon()*750);
       
       
    }

  

    void OnTriggerEnter2D(Collider2D collision){
        
        if(collision.gameObject.tag=="Untagged")
        {
            Destroy(gameObject);
        }

    }
}
