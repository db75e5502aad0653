/*
 * Moves this object between two fixed spawn points each frame, based on the current wave read from
 * a child wave tracker.
 */
using UnityEngine;

public class ESpawnLocator : MonoBehaviour
{
    
    public GameObject espawnlocator;
    private WaveLevelsV2 trackerScript;

    // Start is called before the first frame update
    void Start()
    {
        trackerScript = GetComponentInChildren<WaveLevelsV2>();   
    }

    // Update is called once per frame
    void Update()
    {
        // Waves 1–4, 9–11 and 16–18 use the first point and waves 5–8 and 12–15 use the second, so
        // wave 10 lands at the first. Outside 1–18 the position is left unchanged.
        if (trackerScript.curWave >= 1 && trackerScript.curWave <= 4)
        {
            transform.position = new Vector3(-9.22f, -1.99f, 11.48f);
        }

        if (trackerScript.curWave >= 5 && trackerScript.curWave <= 8)
        {
            transform.position = new Vector3(3.27f, -2.06f, 11.43f);
        }

        if (trackerScript.curWave >= 9 && trackerScript.curWave <= 11)
        {
            transform.position = new Vector3(-9.22f, -1.99f, 11.48f);
        }

        if (trackerScript.curWave >= 12 && trackerScript.curWave <= 15)
        {
            transform.position = new Vector3(3.27f, -2.06f, 11.43f);
        }

        if (trackerScript.curWave >= 16 && trackerScript.curWave <= 18)
        {
            transform.position = new Vector3(-9.22f, -1.99f, 11.48f);
        }
    }
}
