using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Head trigger: a stomp counts a kill, bounces the player and kills the parent FatBird.
/// </summary>
public class FatBirdHead : MonoBehaviour
{
     public Animator fatbirdanimator;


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
            // The saved count only ever goes up; dusmansayisi is always one above the stored value,
            // so it is always written.
            int dusmansayisi = PlayerPrefs.GetInt("dusmansayisi");
            dusmansayisi ++;

            if (dusmansayisi > PlayerPrefs.GetInt("dusmansayisi"))
             {
                 PlayerPrefs.SetInt("dusmansayisi", dusmansayisi);
             }

            Debug.Log(dusmansayisi);
            // The trigger must carry a Rigidbody2D, which the Player-tagged object is assumed to
            // have.
            trigger.GetComponent<Rigidbody2D>().AddForce(Vector2.up *600);
    FatBird fatbird = transform.parent.gameObject.GetComponent<FatBird>();
            fatbirdanimator.SetBool("FatBirdHit",true);
             fatbirdanimator.SetBool("FatBirdFall",false);
           fatbirdanimator.SetBool("FatBirdIdle",false);
            fatbird.enabled=false;
           
            // The collider and FatBird sit on the parent, so this script must be on a direct
            // child.
            transform.parent.gameObject.GetComponent<CircleCollider2D>().enabled=false;
            transform.parent.localScale = new Vector3(1,-1, 1);
            StartCoroutine(sonracalistir());
            

           
        }
    }

   IEnumerator sonracalistir()
    {
        yield return new WaitForSeconds(0.5f);
    Destroy(transform.parent.gameObject);

    }
}
