/*
 * Fires darts from a tower on a timer once the targeting component reports a balloon in range.
 * Each fixed step checks whether the last wait has ended. If it has, it starts another wait of
 * dartTimer seconds and steps an attack counter that throws only on every fourth tick, playing the
 * throw animation. The freezing state of the trigger script stretches each wait by half.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class DartSpawner : MonoBehaviour
{   
    [SerializeField] private GameObject dartTowerFunctions;
    private DartTowerFunctions dartFunctions;
    public Trigger_Presets triggerScript;
    [SerializeField] private float dartTimer;
    public float dartTimerV2;
    public float DartTimerFreeze;
    /// <summary>
    /// Starts at 0, so the first tick counts it to -1 and throws at once. Each throw resets it to
    /// 3, which leaves three silent ticks between throws, so a dartTimer of 0.5 s spaces throws 2 s
    /// apart.
    /// </summary>
    private int attackTimer;
    [SerializeField] private GameObject projectToSpawn;
    private bool startFiring;
    private bool dartsUpgraded;
    private bool rangeUpgrade;
    [SerializeField] private GameObject upgradedDarts;
    private bool trackTime = true;
    public GameObject monkeyMan;
    public Animator throwAnim;

    // Start is called before the first frame update
    void Start()
    {
        throwAnim = monkeyMan.GetComponent<Animator>();
        dartFunctions = dartTowerFunctions.GetComponent<DartTowerFunctions>();
        // The freeze check rewrites dartTimer every step, so the base value is kept here and the
        // slowed value is derived from it once, for example 1 s becomes 1.5 s.
        dartTimerV2 = dartTimer;
        DartTimerFreeze = dartTimerV2 * 1.5f;
    }

    void FixedUpdate()
    {
        if(startFiring)
        {
            if(trackTime)
            {
                trackTime = false;
                attackTimer -= 1;
                startAttack();
                StartCoroutine(dartTimerFunction());
                // Reset on each tick so OnTriggerStay can pick the lowest-numbered balloon in
                // range afresh.
                dartFunctions.lowestCurrentNumber = 10000;
            }
        }
        if(dartFunctions.targetThisOne != null)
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

        if (triggerScript.isFreezing)
        {
            dartTimer = DartTimerFreeze;
        }
        else if (!triggerScript.isFreezing)
        {
            dartTimer = dartTimerV2;
        }
    }

    private void startAttack()
    {
        if(attackTimer <= 0)
        {
            throwAnim.SetTrigger("canThrow");
            Instantiate(projectToSpawn, transform.position, transform.rotation);
            Debug.Log("Hewwo Owo!");
            attackTimer = 3;
            
        }
        else if(attackTimer >= 1)
        {
            // A silent tick clears firing, but a remaining target sets it again later in the same
            // step, so the countdown pauses only while nothing is targeted.
            startFiring = false;
            throwAnim.ResetTrigger("canThrow");
            
        }
    }

    private IEnumerator dartTimerFunction()
    {
        yield return new WaitForSeconds(dartTimer);
        trackTime = true;
    }
    
}
