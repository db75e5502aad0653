/*
 * Each frame, this moves the object between two points according to curWave from a WaveLevelsV2 on
 * this object or a child. The open-ended checks run in order and the last true one wins: waves 2–3
 * and 6–8 sit at x -7.19, waves 4–5 and 9–10 at x -0.2, and wave 11 onward at x -7.19. Below wave
 * 2 the position is left untouched.
 */
using UnityEngine;

public class NSpawnLocator : MonoBehaviour
{
    public GameObject nspawnlocator;

    private WaveLevelsV2 trackerScript;
    // Start is called before the first frame update
    void Start()
    {
        trackerScript = GetComponentInChildren<WaveLevelsV2>();
    }

    // Update is called once per frame
    void Update()
    {
        
       if(trackerScript.curWave >=2 && trackerScript.curWave <= 3)
        {
            transform.position = new Vector3(-7.19f, -0.89f, -8.06f);
        } 
       if(trackerScript.curWave >= 4)
        {
            transform.position = new Vector3(-0.2f, -0.89f, -8.06f);
        }
       if(trackerScript.curWave >=6)
        {
            transform.position = new Vector3(-7.19f, -0.89f, -8.06f);
        }
       if(trackerScript.curWave >=9)
        {
            transform.position = new Vector3(-0.2f, -0.89f, -8.06f);
        }
       if(trackerScript.curWave >=11)
        {
            transform.position = new Vector3(-7.19f, -0.89f, -8.06f);
        }
          
    }
}
