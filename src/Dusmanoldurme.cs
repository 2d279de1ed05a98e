/*
 * Handles the player landing on a rhino's stomp trigger. It raises the saved kill count, bounces
 * the player upward, and kills the parent enemy object half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dusmanoldurme : MonoBehaviour
{
 public Animator rinoanimator;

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

            int counter = PlayerPrefs.GetInt("dusmansayisi");
             counter ++;

              // counter is always one above the stored value here, so the write always happens.
              if (counter > PlayerPrefs.GetInt("dusmansayisi"))
             {
                 PlayerPrefs.SetInt("dusmansayisi", counter);
             }

            Debug.Log(counter);


            trigger.GetComponent<Rigidbody2D>().AddForce(Vector2.up *600);
    Enemy dusman = transform.parent.gameObject.GetComponent<Enemy>();
            rinoanimator.SetBool("rinoDeath",true);
            dusman.enabled=false;
           
            transform.parent.gameObject.GetComponent<BoxCollider2D>().enabled=false;
            // A y scale of -1 flips the parent upside down as its death pose.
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
