using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaskManHead : MonoBehaviour
{
    public Animator Maskmananimator;
    /// <summary>
    /// Doors removed when the boss dies.
    /// </summary>
    public GameObject kapi1;
    public GameObject kapi2;

    public int can;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D trigger)
    {
        if (trigger.CompareTag("Player"))
        {
             // Every stomp lowers can by one, and the 600 bounce pushes the player clear before
             // the next trigger.
             can--;
            trigger.GetComponent<Rigidbody2D>().AddForce(Vector2.up *600);
            Maskmananimator.SetBool("MaskManHit",true);
            StartCoroutine(Hasaraldi());

        
            Debug.Log(can);
           
        }

        // Checked on any trigger, so a can that a star took to 0 or below kills on the next one.
        if(can<=0)
        {
            int dusmansayisi = PlayerPrefs.GetInt("dusmansayisi");
            dusmansayisi ++;

            if (dusmansayisi > PlayerPrefs.GetInt("dusmansayisi"))
             {
                 PlayerPrefs.SetInt("dusmansayisi", dusmansayisi);
             }

            MaskMan maskman = transform.parent.gameObject.GetComponent<MaskMan>();
            maskman.enabled=false;

            Debug.Log(dusmansayisi);

            transform.parent.gameObject.GetComponent<CircleCollider2D>().enabled=false;
            // The head's own trigger goes off too, so the kill is counted once.
            GetComponent<Collider2D>().enabled=false;
            // Scale (2,-2,2) flips the boss upside down and keeps its doubled size.
            transform.parent.localScale = new Vector3(2,-2, 2);
            StartCoroutine(sonracalistir());

        }
    }

   IEnumerator sonracalistir()
    {
        yield return new WaitForSeconds(0.5f);
    Destroy(transform.parent.gameObject);
    // Doors go together with the boss, once the 0.5 s death delay has passed.
    Destroy(kapi1);
    Destroy(kapi2);


    }

    IEnumerator Hasaraldi()
    {

        yield return new WaitForSeconds(0.5f);

        Maskmananimator.SetBool("MaskManHit",false);
    }
}
