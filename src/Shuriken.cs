/*
 * Moves a spinning projectile sideways at 15 units per second and removes it when it enters an
 * Untagged collider. The direction is re-read every physics step from the sign of the player's x
 * scale, so the projectile reverses whenever the player turns around.
 */
using UnityEngine;

public class Shuriken : MonoBehaviour
{
    public float hiz;
    private Rigidbody2D shurikenRb;
    private bool kontrol;
    private karakterkontrl karakter;

    public GameObject karakterscale;

    // Start is called before the first frame update
    void Start()
    {
        karakter = GameObject.FindGameObjectWithTag("Player").GetComponent<karakterkontrl>();
        shurikenRb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        
        // A scale of exactly 0 counts as facing right, matching karakterkontrl.shurikenolustur.
        if(karakter.transform.localScale.x >= 0)
        {
            shurikenRb.MovePosition(shurikenRb.position + Vector2.right * 15f * Time.deltaTime);
            kontrol = true;
        }
        else
        {
            shurikenRb.MovePosition(shurikenRb.position + Vector2.left * 15f * Time.deltaTime);
            kontrol = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, hiz*Time.deltaTime);
    }

    

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Untagged")
        {
            kontrol = false;
            Destroy(gameObject);
            
        }
    }
}
