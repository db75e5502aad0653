/*
 * Keeps one audio player alive across scene loads: the first instance registers itself and
 * persists, later copies destroy themselves, and playMusic starts the AudioSource only when it is
 * idle.
 */
using UnityEngine;

public class Audio_Object_Behavior : MonoBehaviour
{

    private static Audio_Object_Behavior instance;
    AudioSource audioSource;

    public AudioClip popClip;

    public static Audio_Object_Behavior Instance {get{return instance;}}
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else 
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
        audioSource = GetComponent<AudioSource>();
    }

    public void playMusic()
    {
        // Returning early keeps a playing track from restarting.
        if (audioSource.isPlaying) {return;}
        audioSource.Play();
    }
    public void stopPlaying()
    {
        audioSource.Stop();
    }
        void Start()
    {

    }
    void Update()
    {

    }
}
