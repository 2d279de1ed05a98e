/*
 * Drives a fat bird enemy that hops when it can see the player and dies when a Shuriken hits it.
 * Each physics step benigordumu raycasts toward the player. On a hit it pushes the body up once
 * and starts kontrol, which keeps ziplamakontrol false until the hop cycle ends. A Shuriken
 * trigger disables this component, turns off the circle collider, flips the bird upside down and
 * destroys it after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FatBird : MonoBehaviour
{
    /// <summary>
    /// Gate for hopping: it is cleared when a hop starts and set again only at the end of kontrol.
    /// </summary>
    private bool ziplamakontrol=true;
    public LayerMask layermask;

    private GameObject karakter;
    GameObject karakter2;
    
    Rigidbody2D rB;
    public Animator fatbirdanimation;

   

    RaycastHit2D ray;

    // Start is called before the first frame update
    void Start()
    {
       karakter=GameObject.FindGameObjectWithTag("Player");
           karakter2=GameObject.FindGameObjectWithTag("FatBird");
      
        
          
         rB=gameObject.GetComponent<Rigidbody2D>();
    }


    // Update is called once per frame
    void Update()
    {


    }
    void FixedUpdate()
    {
        benigordumu();
    }


    public void bunnyhareket()
    {












    }


    void OnCollisionEnter2D(Collision2D collision)
    {






    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        if(collision.gameObject.tag=="Shuriken")
        {
            fatbirdanimation.SetBool("FatBirdHit",true);
             fatbirdanimation.SetBool("FatBirdFall",false);
           fatbirdanimation.SetBool("FatBirdIdle",false);
            // Disabling this component stops the sight checks and jumps before the delayed destroy.
            enabled=false;
           
            // Turning off the collider stops further trigger hits while the death pose plays.
            transform.gameObject.GetComponent<CircleCollider2D>().enabled=false;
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
        // ray.collider is null when nothing on layermask lies within 1000 units, which counts as
        // not seeing the player.
        ray = Physics2D.Raycast(transform.position, gidilecekYol, 1000, layermask);

        Debug.DrawLine(transform.position, ray.point, Color.yellow);

        if (ray.collider != null && ray.collider.tag == "Player")
        {
            if(ziplamakontrol)
            {
            ziplamakontrol=false;
            fatbirdanimation.SetBool("FatBirdIdle",true);
               
            // Runs once per hop because ziplamakontrol was cleared just above, so seeing the
            // player again during a hop adds no extra lift.
            rB.AddForce(Vector2.up *400);
                StartCoroutine(kontrol());



            }

            else
            {
           
             
                 fatbirdanimation.SetBool("FatBirdFall",false);
                 fatbirdanimation.SetBool("FatBirdFall",false);
                 
               


            }
           
              





         


        }

     

        else
        {
          
             fatbirdanimation.SetBool("FatBirdFall",false);
             fatbirdanimation.SetBool("FatBirdFall",false);
                 
                



        }
}

IEnumerator kontrol()
{
     // The whole cycle takes 0.5 + 0.8 = 1.3 seconds, so while the player stays in view the bird
     // hops at most once every 1.3 seconds.
     yield return new WaitForSeconds(0.5f);

          fatbirdanimation.SetBool("FatBirdFall",true);

          fatbirdanimation.SetBool("FatBirdFall",false);

          ziplamakontrol=false;
       
        yield return new WaitForSeconds(0.8f);

           


         
          fatbirdanimation.SetBool("FatBirdFall",false);
          ziplamakontrol=true;
}




}
