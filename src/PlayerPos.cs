using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Places the player at the last checkpoint on load; Space reloads the scene.
/// </summary>
public class PlayerPos : MonoBehaviour
{
    GameMaster gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();
        // GameMaster has to outlive scene reloads for the checkpoint to be kept.
        transform.position = gm.lastcheckpointPos;
    }

    // Update is called once per frame
     private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Reloading the scene runs Start again, which puts the player back at the checkpoint.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
