/*
 * Fires glue projectiles with the same counter as the dart launcher, but checked once per rendered
 * frame. Each dartTimer wait steps attackTimer, and a shot goes out only when it reaches zero,
 * giving one shot per four waits while a target stays. No animation or freeze slowdown applies
 * here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Glue_Spawner : MonoBehaviour
{   
    [SerializeField] private GameObject dartTowerFunctions;
    private GlueTowerFunctions glueFunctions;
    [SerializeField] private float dartTimer;
    private int attackTimer;
    [SerializeField] private GameObject projectToSpawn;
    private bool startFiring;
    private bool dartsUpgraded;
    private bool rangeUpgrade;
    [SerializeField] private GameObject upgradedDarts;
    private bool trackTime = true;
    // Start is called before the first frame update
    void Start()
    {
        glueFunctions = dartTowerFunctions.GetComponent<GlueTowerFunctions>();
    }

    // Update is called once per frame
    void Update()
    {
        if(startFiring)
        {
            if(trackTime)
            {
                trackTime = false;
                attackTimer -= 1;
                startAttack();
                StartCoroutine(dartTimerFunction());
                glueFunctions.lowestCurrentNumber = 10000;
            }
        }
        if(glueFunctions.targetThisOne != null)
        {
            startFiring = true;
        }
        if(dartsUpgraded)
        {
            projectToSpawn = upgradedDarts;
        }
        if(rangeUpgrade)
        {
            dartTowerFunctions.transform.localScale = new Vector3(6.5f, 0.9f, 6.5f);
        }
        // Holding U swaps in the upgraded projectile, and holding G widens the range object to 6.5
        // × 0.9 × 6.5. Both stay on once set, and U wins in a frame where both keys are held.
        if(Input.GetKey(KeyCode.U))
        {
            dartsUpgraded = true;
        }
        else if(Input.GetKey(KeyCode.G))
        {
            rangeUpgrade = true;
        }
    }

    private void startAttack()
    {
        if(attackTimer <= 0)
        {
            Instantiate(projectToSpawn, transform.position, transform.rotation);
            Debug.Log("Hewwo Owo!");
            attackTimer = 3;
        }
        else if(attackTimer >= 1)
        {
            // Cleared on silent ticks and restored in Update while a target remains.
            startFiring = false;
        }
    }

    private IEnumerator dartTimerFunction()
    {
        yield return new WaitForSeconds(dartTimer);
        trackTime = true;
    }
    
}
