/*
 * Runs a ten-hit balloon that shrinks and speeds up as it is popped. Each hit from a projectile or
 * damage volume pays 10 money, spawns a pop effect and lowers bloonHealth, then leaves the balloon
 * unhittable until 30 physics steps pass. Each fixed step maps remaining health to a NavMeshAgent
 * speed and a scale, and at zero reports the defeat to the end-of-wave holder. A flicker trigger
 * makes the balloon clear and unhittable while it is inside.
 */
using UnityEngine;

public class SFMoaBFunctions : MonoBehaviour
{
    public int bloonHealth;
    public GameObject endConditionHolder;

    [SerializeField] private GameObject poppingEffect;
    
    /// <summary>
    /// Cleared after each hit and by flicker triggers; FixedUpdate counts cantTouchTimer up while
    /// this is false.
    /// </summary>
    [SerializeField] private bool canBeHit;
    /// <summary>
    /// Counts physics steps, not seconds; at Unity's default 0.02 s fixed step, 30 steps is about
    /// 0.6 s.
    /// </summary>
    [SerializeField] private int cantTouchTimer;

    [SerializeField] private GameObject childToChange;
    [SerializeField] private Material notClear;
    [SerializeField] private Material clear;
    

    // Start is called before the first frame update
    void Start()
    {
        endConditionHolder = GameObject.Find("EndConditionHolder");
    }

    void FixedUpdate()
    {
        // Speed rises by 0.25 per lost point from 2 at full health to 4 at health 2, then by 0.5
        // to 4.5 at health 1. Scale drops by 0.1 every two points, so health 6 gives speed 3 and
        // scale 0.8. Values above 10 leave both as they were.
        if (bloonHealth == 10)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
        }
        else if(bloonHealth == 9)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2.25f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
        }
        else if(bloonHealth == 8)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2.5f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        else if(bloonHealth == 7)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2.75f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        else if(bloonHealth == 6)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 3f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else if(bloonHealth == 5)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 3.25f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else if(bloonHealth == 4)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 3.5f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        else if(bloonHealth == 3)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 3.75f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        else if(bloonHealth == 2)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 4f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else if(bloonHealth == 1)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 4.5f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else if (bloonHealth == 0)
        {
            // Counted as defeated before destruction so the end-of-wave tally includes it. Destroy
            // waits for the frame's end, so the script is switched off at once: the frame's later
            // physics steps do not count it again.
            endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes += 1;
            Destroy(gameObject);
            enabled = false;
        }

        if (!canBeHit)
        {
            cantTouchTimer += 1;
            cantTouchThis();
        }
        
    }

    public void cantTouchThis()
    {
        // Checked only while unhittable. Each hit resets the counter, so each hit starts a fresh
        // 30-step wait.
        if (cantTouchTimer >= 30)
        {
            canBeHit = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The flicker check runs first, so entering a flicker trigger never counts as a hit, even
        // if that object also carries a damaging component.
        if (other.GetComponent<FlickerTrigger>())
        {
            canBeHit = false;
            childToChange.GetComponent<Renderer>().material = clear;
        }
        else if (canBeHit)
        {
            if((other.GetComponent<Projectile_Basic>() || other.GetComponent<DamageVolume>()))
            {
                // The pop effect appears one unit above the balloon, rotated 90° about x.
                Instantiate(poppingEffect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.Euler(90, 0, 0));
                canBeHit = false;
                cantTouchTimer = 0;
                Player_UI.Money += 10;
                bloonHealth -= 1;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<FlickerTrigger>())
        {
            // Leaving the flicker restores hits at once, without waiting on the timer.
            canBeHit = true;
            childToChange.GetComponent<Renderer>().material = notClear;
        }
    }
}
