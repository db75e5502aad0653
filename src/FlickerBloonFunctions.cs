/*
 * A one-hit balloon that turns clear and unhittable while inside a FlickerTrigger volume, and
 * opaque and hittable again on leaving it. While hittable, a basic projectile or damage volume
 * pays 5 money, adds to the end-of-wave count, spawns the pop effect and destroys the balloon.
 */
using UnityEngine;

public class FlickerBloonFunctions : MonoBehaviour
{
    [SerializeField]
    private bool canBeHit = true;

    [SerializeField]
    private GameObject poppingEffect;

    public GameObject endConditionHolder;

    [SerializeField]
    private GameObject childToChange;

    [SerializeField]
    private Material notClear;

    [SerializeField]
    private Material clear;

    void Start()
    {
        endConditionHolder = GameObject.Find("EndConditionHolder");
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<FlickerTrigger>())
        {
            canBeHit = false;
            childToChange.GetComponent<Renderer>().material = clear;
        }
        else
        {
            if(canBeHit)
            {
                if (other.GetComponent<Projectile_Basic>() || other.GetComponent<DamageVolume>())
                {
                    Player_UI.Money = Player_UI.Money + 5;
                    // Cleared before Destroy, which waits until the end of the frame, so a second
                    // projectile overlapping in the same frame cannot pay or count again.
                    canBeHit = false;
                    endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes++;
                    Instantiate(poppingEffect, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Quaternion.Euler(90f, 0, 0));

                    Destroy(gameObject);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.GetComponent<FlickerTrigger>())
        {
            canBeHit = true;
            childToChange.GetComponent <Renderer>().material = notClear;
        }
    }
}
