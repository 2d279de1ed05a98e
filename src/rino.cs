/*
 * Patrols a rhino between two waypoints taken from its children and animates it by swapping
 * sprites by hand. Each physics step benigordumu raycasts toward the player and switches between a
 * slow walk at 0.5 and a faster charge at 2 that shows the hit frames. Then noktalaragit plays the
 * walk frames when the rhino is not charging, moves it toward the current waypoint, and turns it
 * around at either end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class rino : MonoBehaviour
{
    SpriteRenderer spriterenderer;
    private bool mesafealmabool=true;
    private bool ilerigeribool=true;
    private bool rinoyurume = true;
    private GameObject[] gidileceknokta;
    public Sprite[] rinoyurumeanim;
    public Sprite[] rinovurmanim;
    public Sprite[] rinolmeanim;
    private bool rinolmekontrol = true;
    private float rinoyurumeanimzaman;
    private float rinovurmaanimzaman;
    private float rinolmeanimzaman;

    private int rinocan = 5;
    private float rinohiz=0.5f;

    private float horizontal;
    private Vector3 yon;
    private Vector3 vec;
    private Rigidbody2D fizik;
    private int mesafesayac;
    private int rinoyurumesayac;
    private int rinovurmasayac;
    private int rinolmesayac;
    
    private GameObject karakter;
    public LayerMask layermask;


    RaycastHit2D ray;

    // Start is called before the first frame update
    void Start()
    {
        spriterenderer=GetComponent<SpriteRenderer>();
        fizik=GetComponent<Rigidbody2D>();
        karakter=GameObject.FindGameObjectWithTag("Player");
       
        gidileceknokta=new GameObject[2];

        // Each pass takes the current first child and moves it to this object's parent, so the
        // second pass picks up what was the second child. The object needs at least two children,
        // and once detached the points no longer move with the rhino.
        for (int i = 0; i < gidileceknokta.Length ; i++)
        {
            gidileceknokta[i]=transform.GetChild(0).gameObject;
            gidileceknokta[i].transform.SetParent(transform.parent);
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        benigordumu();
        noktalaragit();
    }


    void benigordumu()
    {



        Vector3 gidilecekYol = karakter.transform.position - transform.position;
        ray = Physics2D.Raycast(transform.position, gidilecekYol, 1000, layermask);

        Debug.DrawLine(transform.position, ray.point, Color.yellow);

        if (ray.collider != null && ray.collider.tag == "Player")
        {
            rinoyurume=false;
            rinohiz=2f;
             

                if(!rinoyurume)
            {
                rinovurmaanimzaman+=Time.deltaTime;

                // Frames advance every 0.05 seconds of physics time and wrap to 0 after the last
                // one, the same scheme the walk and death animations use.
                if(rinovurmaanimzaman>0.05f)
                {
                    spriterenderer.sprite=rinovurmanim[rinovurmasayac++];

                    if(rinovurmasayac==rinovurmanim.Length)
                    {
                      rinovurmasayac=0;
                  
                    }

                    rinovurmaanimzaman=0f;

                }
            }



         


        }

        else
        {
            rinoyurume=true;
            rinohiz=0.5f;






        }




    }

    private void rinohareket()
    {
       
        horizontal= Input.GetAxisRaw("Horizontal");
        vec = new Vector3(horizontal*1.1f,fizik.velocity.y,0);
        fizik.velocity=vec;

            

}

   public void rinolme()
{
     rinolmeanimzaman+=Time.deltaTime;

    if(rinolmeanimzaman>0.05f)
    {
        spriterenderer.sprite=rinolmeanim[rinolmesayac++];

        if(rinolmesayac==rinolmeanim.Length)
        {
            rinolmesayac=0;
            
            
        }

        rinolmeanimzaman=0f;
    }
}
void noktalaragit()
{
     

     if(rinoyurume)
     {

        

        if(horizontal>0)
    {
       

        rinoyurumeanimzaman+=Time.deltaTime;

        if(rinoyurumeanimzaman>0.05f)
        {
            spriterenderer.sprite=rinoyurumeanim[rinoyurumesayac++];

            if(rinoyurumesayac==rinoyurumeanim.Length)
            {
                rinoyurumesayac=0;

            }

            rinoyurumeanimzaman=0f;
        }

        

    }
    else
    {
           


         rinoyurumeanimzaman+=Time.deltaTime;

        if(rinoyurumeanimzaman>0.05f)
        {
            spriterenderer.sprite=rinoyurumeanim[rinoyurumesayac++];

            if(rinoyurumesayac==rinoyurumeanim.Length)
            {
                rinoyurumesayac=0;
                
            }

            rinoyurumeanimzaman=0f;
        }

      
    }
     }

   

    if(mesafealmabool)
    {

    // The heading is taken once per leg, while mesafealmabool is set, and kept until the point is
    // reached.
    yon=(gidileceknokta[mesafesayac].transform.position - transform.position).normalized;
    mesafealmabool=false;

    }

    float mesafe=Vector3.Distance(transform.position,gidileceknokta[mesafesayac].transform.position);
    // Speed follows rinohiz, so a charge covers 2 units per second along the same leg instead of
    // 0.5.
    transform.position=transform.position+yon*Time.deltaTime*rinohiz;

    // Trace, starting at index 0: reaching point 0 sets ilerigeribool and moves to index 1 with
    // scale -1. Reaching point 1, the last index, clears it and steps back to 0 with scale 1, so
    // the rhino goes back and forth.
    if(mesafe<0.5f)
    {

        mesafealmabool=true; 

        if(mesafesayac==gidileceknokta.Length-1)
        {
            ilerigeribool=false;
           
          
        }
        else if(mesafesayac==0)
        {
        ilerigeribool=true;
        

        }

        if(ilerigeribool)
        {
        transform.localScale = new Vector3(-1, 1, 1);
        mesafesayac++;
        

        }
        else
        {
            mesafesayac--;
            transform.localScale = new Vector3(1, 1, 1);



        }    
    

    }



}
}
