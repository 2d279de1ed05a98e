using UnityEngine;

/// <summary>
/// Holds the last checkpoint. It outlives scene reloads, so the checkpoint is kept; the copy a
/// reloaded scene brings removes itself.
/// </summary>
public class GameMaster : MonoBehaviour
{
    private static GameMaster instance;
    public Vector2 lastcheckpointPos;

    void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(instance);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
