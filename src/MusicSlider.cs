using UnityEngine;
using UnityEngine.UI;

public class MusicSlider : MonoBehaviour
{
    public AudioSource audiosource;
    public Slider musicslider;
    private float musicvolume = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        
        // Defaults to 0.2 when nothing is saved. musicvolume is not read.
        musicslider.value = PlayerPrefs.GetFloat("Music",0.2f);
        audiosource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // Volume is copied every frame, so moving the slider changes it immediately.
        audiosource.volume = musicslider.value;
        
    }

    /// <summary>
    /// Meant to be bound to the slider's change event. It only saves the value.
    /// </summary>
    public void updatevolum(float volum)
    {
        PlayerPrefs.SetFloat("Music",volum);
    }
}
