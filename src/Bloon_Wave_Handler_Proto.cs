using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Bloon_Wave_Handler_Proto : MonoBehaviour
{
    [SerializeField] private GameObject startRoundButton;
    [SerializeField] private int waveIndex, bloonCount;
    [SerializeField] private GameObject exampleBloon;
    // Start is called before the first frame update
    void Start()
    {
        bloonCount = 1;
        waveIndex = 0;
        // With bloonCount at 1 this drops it to 0, so the start button is shown at launch and a
        // wave's count runs out with its last balloon.
        checkBloonCount();
    }

    public void startNextWave()
    {
        waveIndex += 1;
        if (waveIndex == 1)
        {
            // Arguments are 3 s before the first spawn, the balloon count, then seconds between
            // spawns; wave 3 sends 50 at 0.1 s apart, about 5 s in all. Waves past 3 spawn
            // nothing.
            StartCoroutine(spawnBloons(3f, exampleBloon, 25, 1f));
        }
        if (waveIndex == 2)
        {
            StartCoroutine(spawnBloons(3f, exampleBloon, 50, 0.5f));
        }
        if (waveIndex == 3)
        {
            StartCoroutine(spawnBloons(3f, exampleBloon, 50, 0.1f));
        }
        
    }

    public IEnumerator spawnBloons(float delay, GameObject bloon, int amount, float frequency)
    {
        yield return new WaitForSeconds(delay);
        // Added before spawning begins so checkBloonCount cannot bring the button back mid-wave.
        bloonCount += amount;
        while (amount > 0)
        {
            Instantiate(bloon, transform.position, transform.rotation);
            amount--;
            yield return new WaitForSeconds(frequency);
        }
    }

    public void checkBloonCount()
    {
        // Meant to run once per balloon gone; the button returns when the count reaches zero or
        // below.
        bloonCount -= 1;
        if(bloonCount <= 0)
        {
            startRoundButton.gameObject. SetActive(true);
        }
    }
}
