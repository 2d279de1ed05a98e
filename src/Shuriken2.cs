/*
 * Flies a spinning projectile along a fixed direction and destroys it when no camera renders it or
 * when it enters a collider with one of the listed tags. karakterkontrl creates it and passes the
 * direction through initialize.
 */
using UnityEngine;



[RequireComponent(typeof(Rigidbody2D))]
public class Shuriken2 : MonoBehaviour
{
    [SerializeField]
    private float speed;
    private Rigidbody2D myRigidBody;
    private Vector2 direction;
    private karakterkontrl karakter;
    private int sayac;
    // Start is called before the first frame update
    void Start()
    {
        karakter = GameObject.FindGameObjectWithTag("Player").GetComponent<karakterkontrl>();
        myRigidBody = GetComponent<Rigidbody2D>();
    }
    void FixedUpdate()
    {

        // Velocity is rewritten every physics step, so gravity and bounces never accumulate.
        // direction stays zero, and the object stays still, until initialize is called.
        myRigidBody.velocity = direction * speed;
        // Spins at 1250 degrees per second. Time.deltaTime returns the fixed step length inside
        // FixedUpdate.
        transform.Rotate(0,0,Time.deltaTime * 1250);
    }

    private void OnBecameInvisible() 
    {
        Destroy(gameObject);
    }

    public void initialize(Vector2 direction)
    {
        this.direction = direction;
    }

    /// <summary>
    /// Each tag is a separate check. A collider has one tag, so at most one Destroy runs per
    /// contact.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Untagged")
        {
           
            Destroy(gameObject);
            
        }
        if(collision.gameObject.tag == "Rino")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "Rinohead")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "Bunny")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "BlueBird")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "FatBird")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "Spike")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "AngryPig")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "Chameleon")
        {
            Destroy(gameObject);
        }
        if(collision.gameObject.tag == "MaskMan")
        {
            Destroy(gameObject);
        }
    }

    
}
