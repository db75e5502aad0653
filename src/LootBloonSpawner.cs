/*
 * While AllowedtoSpawn is true, this clones LootBloonOject at its own transform, then waits
 * SpawnFrequency seconds before the next one. spawnAble is the gate: Update clears it before
 * spawning and the coroutine sets it again, so only one wait runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LootBloonSpawner : MonoBehaviour
{
    [Header("Drag in Spawnable Object")]
    public GameObject LootBloonOject;



    public float SpawnFrequency = 2f; 
    public bool AllowedtoSpawn = true;

    /// <summary>
    /// Spawning starts only if this begins true in the Inspector, because only the coroutine ever
    /// sets it to true.
    /// </summary>
    [SerializeField]
    bool spawnAble;
    // Update is called once per frame
    void Update()
    {
        if (AllowedtoSpawn)
        {
            if(spawnAble){
                spawnAble = false;
                SpawnBloon();
                StartCoroutine(SpawnYield());
            }
        }
    }

    IEnumerator SpawnYield()
    {
        yield return new WaitForSeconds(SpawnFrequency);
        spawnAble = true;
    }

    void SpawnBloon() {
        Instantiate(LootBloonOject, transform.position, transform.rotation);
    }
}
