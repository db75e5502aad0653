/*
 * Chooses the glue tower's target from tracked objects in its trigger, taking the lowest
 * assignedNumber among those not yet glued. It turns the body toward that target every frame
 * around the vertical axis only.
 */
using UnityEngine;

public class GlueTowerFunctions : MonoBehaviour
{
    public int lowestCurrentNumber;
    public Transform targetThisOne;

    [SerializeField] private GameObject monkeyBody;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        monkeyBody.transform.LookAt(targetThisOne);
        monkeyBody.transform.eulerAngles = new Vector3(0, monkeyBody.transform.eulerAngles.y, 0);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<NumberTracker>())
        {
            if (other.GetComponent<NumberTracker>().assignedNumber <= lowestCurrentNumber)
            {
                // Each tracked object in range is expected to carry Bloon_Health_Move. Glued ones
                // are passed over so glue goes to fresh balloons.
                if (other.GetComponent<Bloon_Health_Move>().hasBeenGlued == false)
                {
                    lowestCurrentNumber = other.GetComponent<NumberTracker>().assignedNumber;
                    targetThisOne = other.GetComponent<Transform>();
                }
            }
            
        }
          
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.GetComponent<NumberTracker>())
        {
            // Any tracked object leaving clears the target and raises the bar, so any remaining
            // balloon can be taken next.
            lowestCurrentNumber = 1000000;
            targetThisOne = null;
        }
    }
}
