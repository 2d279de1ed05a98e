/*
 * Runs an enemy whose behaviour changes with the can value held by its MaskManHead child. Update
 * moves it and, once can falls low, makes it jump. FixedUpdate raycasts toward the player, raising
 * its speed and throwing spears while the player is in view. Shuriken triggers lower the head's
 * can, and Platform triggers flip the enemy's facing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaskMan : MonoBehaviour
{
    private bool maskmansol = true;
    public float speed;
    public Rigidbody2D rB;
    public LayerMask layermask;
     private bool ziplamakontrol=true;

    private GameObject karakter;

    public Animator rmaskmananimation;

    public float ateshizi=3f;
    private float ateszamani;
    private int maskmancan=5;

    public MaskManHead maskmanhead;

    public GameObject Spear;
    

   

    RaycastHit2D ray;

    // Start is called before the first frame update
    void Start()
    {
        karakter=GameObject.FindGameObjectWithTag("Player");
        maskmanhead=GetComponentInChildren<MaskManHead>();
    
        rB=gameObject.GetComponent<Rigidbody2D>();
        Debug.Log(maskmanhead.can);
    


      


    }


        
    
    // Update is called once per frame
    void Update()
    {

        maskmanhareket();
        

    }
    void FixedUpdate()
    {
        benigordumu();
    }

    public void maskmanhareket()
    {

          
               // At can 2 it runs, and the lowest spear delay drops to 2 seconds; at values other
               // than 1 or 2 this method does not move it.
               if(maskmanhead.can==2)

               {
                transform.Translate(Vector2.right * speed * Time.deltaTime);
                   ateshizi=2f;
                    rmaskmananimation.SetBool("MaskManRun",true);
            
                
            
               }
             else
              {
                rmaskmananimation.SetBool("MaskManRun",false);

              }

              // At can 1 it runs, the lowest spear delay drops to 0.5 seconds, and it jumps
              // whenever ziplamakontrol allows.
              if(maskmanhead.can==1)

               {
                    transform.Translate(Vector2.right * speed * Time.deltaTime);
                    ateshizi=0.5f;
                    if(ziplamakontrol)
                    {



                     rB.AddForce(Vector2.up *350);
                    rmaskmananimation.SetBool("MaskManJump",true);


                    

                     
                     ziplamakontrol=false;

                    StartCoroutine(kontrol());


                    
                    }

                   
                   

                 



            
                
            
               }      

       

    }

     IEnumerator kontrol()
{
     // A jump cycle lasts 0.5 + 1 = 1.5 seconds before ziplamakontrol lets the next jump start.
     yield return new WaitForSeconds(0.5f);

          rmaskmananimation.SetBool("MaskManFall",true);

          rmaskmananimation.SetBool("MaskManJump",false);

          ziplamakontrol=false;
       
        yield return new WaitForSeconds(1f);

         

          rmaskmananimation.SetBool("MaskManFall",false);

          rmaskmananimation.SetBool("MaskManJump",true);

          ziplamakontrol=true;
}
    
   

    void OnCollisionEnter2D(Collision2D collision)
    {


        

         

        

    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        if(collision.gameObject.tag=="Platform")
        {

            maskmansol=!maskmansol;

             

        }

        if(maskmansol){
                    gameObject.transform.rotation = Quaternion.Euler(0, 00, 0);
                }
                else
                {
                    gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                

       if(collision.gameObject.tag== "Shuriken")
       {
        // Shuriken hits only lower the shared can here; the death check lives in MaskManHead's
        // trigger handler.
        maskmanhead.can--;

       }

    }

    void benigordumu()
    {



        Vector3 gidilecekYol = karakter.transform.position - transform.position;
        ray = Physics2D.Raycast(transform.position, gidilecekYol, 1000, layermask);

        Debug.DrawLine(transform.position, ray.point, Color.yellow);

        if (ray.collider != null && ray.collider.tag == "Player")
        {
             speed=6f;
            

             Spearolustur();
             





         


        }

     

        else
        {
            speed=2f;
            






        }




    }

    void Spearolustur()
    {
        // Called from FixedUpdate, where Time.deltaTime gives the fixed step, so this counts the
        // seconds the player has been in view.
        ateszamani+=Time.deltaTime;

        // The threshold is drawn again on every call. With ateshizi 3, a spear comes after 3 to 4
        // seconds of sight; with ateshizi 0.5, the range widens to 0.5 to 4.
        if(ateszamani>UnityEngine.Random.Range(ateshizi,4f))
        {
            Instantiate(Spear,transform.position, Quaternion.identity);

            ateszamani=0f;
        }
    }
    public Vector2 getYon()
    {
        // Unit vector from this enemy to the player, which Spear uses to aim its launch force.
        return (karakter.transform.position - transform.position).normalized;
    }

    
}
