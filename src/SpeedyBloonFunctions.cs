/*
 * Runs a three-hit balloon that gets smaller and faster as it is popped. Each hit by a projectile
 * or damage volume pays 5 money, spawns a pop effect and lowers bloonHealth, then blocks further
 * hits for 30 physics steps. Each fixed step sets speed and scale from the remaining health, and
 * at zero reports the defeat.
 */
using UnityEngine;

public class SpeedyBloonFunctions : MonoBehaviour
{
    public int bloonHealth;
    public GameObject endConditionHolder;

    [SerializeField] private GameObject poppingEffect;
    
    [SerializeField] private bool canBeHit;
    [SerializeField] private int cantTouchTimer;
    // Start is called before the first frame update
    void Start()
    {
        endConditionHolder = GameObject.Find("EndConditionHolder");
    }

    void FixedUpdate()
    {
        // Health 3, 2 and 1 give speeds 2, 3 and 4 with scales 1, 0.75 and 0.5. Health above 3
        // leaves both untouched.
        if (bloonHealth == 3)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
        }
        else if(bloonHealth == 2)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 3f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
        else if (bloonHealth == 1)
        {
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 4f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else if (bloonHealth == 0)
        {
            // At zero health the balloon is counted as defeated before it is destroyed, once: the
            // script is switched off, as Destroy waits for the frame's end.
            endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes += 1;
            Destroy(gameObject);
            enabled = false;
        }

        // cantTouchTimer counts fixed steps from the last hit, and at 30 the balloon can be hit
        // again.
        if (!canBeHit)
        {
            cantTouchTimer += 1;
            cantTouchThis();
        }
        
    }

    public void cantTouchThis()
    {
        if (cantTouchTimer >= 30)
        {
            canBeHit = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Hits that land during the 30-step wait are ignored rather than queued, and they pay
        // nothing.
        if (canBeHit)
        {
            if((other.GetComponent<Projectile_Basic>() || other.GetComponent<DamageVolume>()))
            {
                Instantiate(poppingEffect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.Euler(90, 0, 0));
                canBeHit = false;
                cantTouchTimer = 0;
                Player_UI.Money += 5;
                bloonHealth -= 1;
            }
        }
    }
}
