using UnityEngine;

public class Button_Pop_Sound : MonoBehaviour
{
    public AudioSource popSource;
    public AudioClip popClip;

    private void Awake()
    {
        // Survives scene loads, so the same pop source plays in menus and levels alike.
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        popSource = gameObject.GetComponent<AudioSource>();
        popClip = popSource.clip;
    }

    public void popSound()
    {
        // Plays the source's own clip at 75% volume. PlayOneShot lets quick clicks overlap instead
        // of cutting each other off.
        popSource.PlayOneShot(popClip, 0.75f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
