using UnityEngine;

/// <summary>
/// Only toggles the fire animation while the player is in sight; it never moves.
/// </summary>
public class Fireon : MonoBehaviour
{
    public float speed;
    private bool Pigsol = true;
    public Rigidbody2D rB;
    public LayerMask layermask;
    private GameObject karakter;

    public Animator Fireanimation;

  

    RaycastHit2D ray;

    // Start is called before the first frame update
    void Start()
    {
        karakter=GameObject.FindGameObjectWithTag("Player");
       


      


    }


    // Update is called once per frame
    void Update()
    {

        

    }
    void FixedUpdate()
    {
        benigordumu();
    }

    public void rinohareket()
    {

       
       
       


       

       

    }

  
    void OnCollisionEnter2D(Collision2D collision)
    {

        

        

        

    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        

    }

    void benigordumu()
    {



        Vector3 gidilecekYol = karakter.transform.position - transform.position;
        // A null ray.collider, with nothing hit within 1000 units, counts as not seeing the player.
        ray = Physics2D.Raycast(transform.position, gidilecekYol, 1000, layermask);

        Debug.DrawLine(transform.position, ray.point, Color.yellow);

        // Every physics step sets FireOn again, so the animation follows sight with no delay.
        if (ray.collider != null && ray.collider.tag == "Player")
        {

           Fireanimation.SetBool("FireOn",true);
           



        }

     

        else
        {
            Fireanimation.SetBool("FireOn",false);






        }




    }
}
