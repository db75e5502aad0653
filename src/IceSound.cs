/*
 * Plays the AudioSource on this GameObject whenever something collides with it.
 */
using UnityEngine;

public class IceSound : MonoBehaviour
{
    AudioSource source;

    private void Start()
    {
        source = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision) {
        source.Play();
    }
}
