/*
 * Moves a rhino enemy sideways every frame and turns it around when it enters a Platform trigger.
 * Each physics step it raycasts toward the player, and on sight it speeds up and plays its hit
 * animation. A Shuriken trigger plays the death animation, stops this component, turns off the box
 * collider and destroys the object half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float speed;
    private bool rinosol = true;
    public Rigidbody2D rB;
    public LayerMask layermask;

    private GameObject karakter;

    public Animator rinoanimation;

  

    RaycastHit2D ray;

    // Start is called before the first frame update
    void Start()
    {
        karakter=GameObject.FindGameObjectWithTag("Player");
       


      


    }


    // Update is called once per frame
    void Update()
    {

        rinohareket();

    }
    void FixedUpdate()
    {
        benigordumu();
    }

    public void rinohareket()
    {

        // Translate works in local space by default, so the 180-degree Y rotation set in
        // OnTriggerEnter2D reverses this leftward motion.
        transform. Translate(Vector2.left * speed *Time.deltaTime); 
       
        
        

        
           
    }

  
    void OnCollisionEnter2D(Collision2D collision)
    {

        

        

    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        if(collision.gameObject.tag=="Platform")
        {

            rinosol=!rinosol;

             

        }

        // The rotation is reapplied from rinosol on every trigger entry, not only on Platform
        // ones.
        if(rinosol){
                    gameObject.transform.rotation = Quaternion.Euler(0, 00, 0);
                }
                else
                {
                    gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                

       if(collision.gameObject.tag== "Shuriken")
       {
            rinoanimation.SetBool("rinoDeath",true);
            // Disabling this component stops movement and sight checks until the destroy.
            enabled=false;
           
            transform.gameObject.GetComponent<BoxCollider2D>().enabled=false;
            transform.localScale = new Vector3(1,-1, 1);
            StartCoroutine(sonracalistir());
            

       }

    }
    IEnumerator sonracalistir()
    {
        yield return new WaitForSeconds(0.5f);
    Destroy(transform.gameObject);

    }

    void benigordumu()
    {



        Vector3 gidilecekYol = karakter.transform.position - transform.position;
        // A miss leaves ray.collider null, which counts as not seeing the player.
        ray = Physics2D.Raycast(transform.position, gidilecekYol, 1000, layermask);

        Debug.DrawLine(transform.position, ray.point, Color.yellow);

        if (ray.collider != null && ray.collider.tag == "Player")
        {
             rinoanimation.SetBool("rinoHit",true);
            // Nothing in this class lowers speed again, so the rhino keeps moving at 6 after it
            // first sees the player.
            speed=6f;
            
            






         


        }

     

        else
        {
              rinoanimation.SetBool("rinoHit",false);
            






        }




    }
}
