using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While a non-cluster balloon is in range, this ticks every countDown seconds. Every sixth tick
/// turns all eight tack triggers on, and the next tick turns them off again and stops firing.
/// </summary>
public class TackTowerTimer : MonoBehaviour
{
    //---Variable Initialization---\\
    [SerializeField]
    private float countDown;

    /// <summary>
    /// It is decremented before FireTacks, so a starting value of 0 or 1 fires on the first tick.
    /// </summary>
    [SerializeField]
    private int doomCounter;

    /// <summary>
    /// Needs at least eight entries, because indices 0 to 7 are used directly.
    /// </summary>
    [SerializeField]
    private GameObject[] damageTriggers;

    /// <summary>
    /// Must start true, since only the coroutine sets it true again. Otherwise no tick ever
    /// happens.
    /// </summary>
    [SerializeField]
    private bool startCountdown;

    [SerializeField]
    private bool startFiring;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //IF Taking Commands!!!
        if(startFiring && startCountdown)
        {
            //Turn OFF start countdown to iterate the countdown ONCE (Possible to remove start Firing..)
            startCountdown = false;
            //Turn on all the tack trigger zones to damage enemy balloons
            FireTacks();
            //Subtract from doomCounter by 1
            doomCounter--;
            //Start Coroutine!
            StartCoroutine(CountDownTimer());
        }
    }


    //Coroutine: Timer for the Towers
    IEnumerator CountDownTimer()
    {
        //Waits for countDown until resetting startCountdown to true!
        yield return new WaitForSeconds(countDown);

        // WaitForSeconds uses scaled time, so the 2x speed toggle halves the gap between ticks.
        startCountdown = true;
    }

    //Fire off the Tacks!!
    void FireTacks()
    {
        //If the doom counter is at zero...
        if (doomCounter <= 0)
        {//Reset doomCounter to 6 (Tacky child objects will detect them then shut off until needed!)
            // Reloading 6 leaves five quiet ticks before the next volley. With a countDown of 1, a
            // balloon in range gets a volley every 6 s.
            doomCounter = 6;

            //Spawn the tack zones!!!
            damageTriggers[0].SetActive(true);
            damageTriggers[1].SetActive(true);
            damageTriggers[2].SetActive(true);
            damageTriggers[3].SetActive(true);
            damageTriggers[4].SetActive(true);
            damageTriggers[5].SetActive(true);
            damageTriggers[6].SetActive(true);
            damageTriggers[7].SetActive(true);
        }

        //Otherwise, if it is not zero...
        else if (doomCounter >= 1)
        {//Turn off the zones so they're inactive ^_^
            damageTriggers[0].SetActive(false);
            damageTriggers[1].SetActive(false);
            damageTriggers[2].SetActive(false);
            damageTriggers[3].SetActive(false);
            damageTriggers[4].SetActive(false);
            damageTriggers[5].SetActive(false);
            damageTriggers[6].SetActive(false);
            damageTriggers[7].SetActive(false);

            //Turn this off so the timer and start knows when to stop!
            startFiring = false;

        }
    }

    //---Begin Detection---\\

    private void OnTriggerStay(Collider other)
    {//If it's a bloon, make sure it's not a cluster!
        // The NavAgent check marks balloons. Those that also have CookieBloonFunctions never start
        // the timer.
        if (other.GetComponent<NavAgent>() && !other.GetComponent<CookieBloonFunctions>())
        {//Start timer!
            startFiring = true;

        }
    }
}
//---End of Script---\\
