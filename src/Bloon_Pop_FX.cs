/*
 * Counts down 0.2 seconds from Start by frame time, then destroys its own game object.
 */
using UnityEngine;

public class Bloon_Pop_FX : MonoBehaviour
{
    float timer;

    void Start()
    {
        timer = .2f;
    }

    void Update()
    {
        timer -= Time.deltaTime;

        if(timer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
