using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shoots at most once per three ticks. Ticks are spaced dartTimer seconds apart, and attackTimer
/// counts 3, 2, 1 and then spawns.
/// </summary>
public class StealthDartSpawner : MonoBehaviour
{//---Variable Initialization---\\

    //---Reference Variables---\\

    [SerializeField]
    private GameObject stealthTowerFunctions;
    private StealthTowerFunctions stealthFunctions;

    [SerializeField]
    private float dartTimer;

    /// <summary>
    /// Starts at 0, so the first tick drops it to -1 and fires at once.
    /// </summary>
    private int attackTimer;

    /// <summary>
    /// Cleared on each tick and set again by dartTimerFunction after dartTimer seconds.
    /// </summary>
    bool trackTime = true;

    [SerializeField]
    private GameObject projectToSpawn;

    [SerializeField]
    private bool startFiring;

    // Start is called before the first frame update
    void Start()
    {
        stealthFunctions = stealthTowerFunctions.GetComponent<StealthTowerFunctions>();
    }

    // Update is called once per frame
    void Update()
    {
        //IF starting fire AND is allowed to fire
        if(startFiring && trackTime)
        {
            //Turn trackTime OFF
            trackTime = false;
            //Decrease attackTimer by 1
            attackTimer--;
            //Start Attack!
            startAttack();
            //Start a coroutine that waits for dartTimer
            this.StartCoroutine(dartTimerFunction());

            //Reset the lowest number!
            stealthFunctions.lowestCurrentNumber = 10000;
        }

        // Firing restarts on any frame with a target, so a stop made in startAttack lasts only
        // until a target is seen again.
        if(stealthFunctions.targetThisOne != null)
        {
            
            startFiring = true;
        }


    }

    //---Begin Atack---\\

    void startAttack()
    {
        // With a steady target and a dartTimer of 0.5, a dart spawns about every 1.5 s.
        if (attackTimer <= 0)
        {
            //Spawn Dart at current location with the current rotation!!
            Instantiate(projectToSpawn, this.transform.position, this.transform.rotation);
            //Make sure attackTimer is reset to 3
            attackTimer = 3;
        }
        else if (attackTimer >= 1)
        {
            startFiring = false;
        }
    }

    //Coroutine: Timer for the Towers
    IEnumerator dartTimerFunction()
    {
        //Waits for dartTimer until resetting trackTime to true!
        yield return new WaitForSeconds(dartTimer);

        // WaitForSeconds uses scaled time, so the 2x speed toggle halves this gap.
        trackTime = true;
    }

}
//---End of Script--\\
