/*
 * Each frame, this moves the object between two fixed points according to curWave on a
 * WaveLevelsV2 found on this object or a child. The range checks overlap and all run in order, so
 * the last matching one wins: wave 3 matches the first two checks and ends at x 9.31. Waves below
 * 2 or above 16 match nothing and keep the last position.
 */
using UnityEngine;

public class MSpawnLocator : MonoBehaviour
{
    public GameObject mspawnLocator;

    private WaveLevelsV2 trackerScript;
    // Start is called before the first frame update
    void Start()
    {
         // A tracker must be found here, because Update reads curWave every frame without a null
         // check.
         trackerScript = GetComponentInChildren<WaveLevelsV2>();
    }

    // Update is called once per frame
    void Update()
    {
        
       if(trackerScript.curWave >=2 && trackerScript.curWave <= 3)
        {
            transform.position = new Vector3(-6.7f, -0.61f, 1.9f);
        } 
       if(trackerScript.curWave >= 3 && trackerScript.curWave <= 5)
        {
            transform.position = new Vector3(9.31f, -0.61f, 3.42f);
        }
       if(trackerScript.curWave >=6 && trackerScript.curWave <=7)
        {
            transform.position = new Vector3(-6.7f, -0.61f, 1.9f);
        }
       // Wave 7 also matched the check above. This later check decides, so waves 7 to 10 use the x
       // 9.31 point.
       if(trackerScript.curWave >=7 && trackerScript.curWave <=10)
        {
            transform.position = new Vector3(9.31f, -0.61f, 3.42f);
        }
       if(trackerScript.curWave >=11 && trackerScript.curWave <=12)
        {
            transform.position = new Vector3(-6.7f, -0.61f, 1.9f);
        }
       if(trackerScript.curWave >= 12 && trackerScript.curWave <=16)
        {
            transform.position = new Vector3(9.34f, -0.61f, 3.42f);
        }
          
    }
}
