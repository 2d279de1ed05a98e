using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Strawberry pickup. The player side grants invulnerability via the "Cilek" tag.
/// </summary>
public class Strawberry : MonoBehaviour
{
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            animator.SetBool("Cilektopla",true);
            StartCoroutine(dokunulmacalistir());
        }
    }

    /// <summary>
    /// The 0.2 s delay lets the collect animation play before removal.
    /// </summary>
    IEnumerator dokunulmacalistir()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(gameObject);
    }
}
