using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attaches no behaviour.
/// </summary>
public class textt : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
