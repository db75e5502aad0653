using System.Collections;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AISpawner : MonoBehaviour
{
    [SerializeField]
    private bool spawnAble = true;
    [Header("Drag in Spawnable Object")]
    public GameObject EnemyObject;
    [Header("End Condition Holder Object")]
    public GameObject endHolder;
    public float SpawnFrequency = 1;
    public int spawnCount;
    public bool AllowedtoSpawn = true;
    public UnityEngine.UI.Text Textfield;
    WaveLevelsV2 trackerScript;


    void Start()
    {
        // WaveLevelsV2 must be on the same GameObject, or StartNextWave throws.
        trackerScript = GetComponent<WaveLevelsV2>();
       



    }
    private void Update()
    {        
        if (AllowedtoSpawn)
        {
            if (spawnAble)
            {
                // Cleared before spawning so only one enemy is made per interval.
                spawnAble = false;
                SpawnEnemy();
                spawnCount++;
                // With SpawnFrequency 1 this gives about one drone per second.
                StartCoroutine(SpawnYield());
            }
        }

    }
    
    IEnumerator SpawnYield()
    {
        yield return new WaitForSeconds(SpawnFrequency); // Sets the amount of time between the drone spawns and invokes the spawn after a set time
        spawnAble = true;
    }
    private void SpawnEnemy() //simple instantitate of our enemy object aka our drone to spawn together and send to our destination location dep. on the
    {                         // navpoint hosted in the Nav agent(chased by the small drones they want the bertha drone!)
        Instantiate(EnemyObject, transform.position, transform.rotation);
    }
    public void StartNextWave()
    {
        // Resets the end-of-wave tally so the new wave counts from zero.
        endHolder.GetComponent<EndofWaveCondition>().defOrEscNmes = 0;
        // spawnCount counts spawns in the current wave only.
        spawnCount = 0;
        trackerScript.falseRoundNum++; //this will increase the "round tracker on the "wave scaling scripts so that each time the start
        //button if pushed we will increment by one for a clean round count stored within the WavesLevelV2 script.
        if (trackerScript.curWave <= 20)
        {
            // Starting from 0, forty waves reach 20 and the next reaches 20.5.
            trackerScript.curWave += 0.5f; //this scales the spawns of drones or "wave increase" in an increasing fashion while
            SpawnFrequency = 1; //Keeping under our drone cap friendly or spawn dependent on round number after round 20 is not used or scaled for
            AllowedtoSpawn = true;// final wave

        }
        else if (trackerScript.curWave >= 20.5) //pretty self explanatory!
        {
            trackerScript.curWave = 20.5f;
        }
    }
}
