using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level goal at start and removes the Text component after 6 s, leaving its GameObject.
/// </summary>
public class bilgilendir : MonoBehaviour
{
    public Text oku;

    // Start is called before the first frame update
    void Start()
    {
        mesaj();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void mesaj()
    {
        oku.text = "ELMALARIN HEPSINI TOPLA \n BOLUMU BITIR";
        StartCoroutine(sonracalistir());
        
    }

    IEnumerator sonracalistir()
    {
        yield return new WaitForSeconds(6f);
        Destroy(oku);
    }
}
