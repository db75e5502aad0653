/*
 * Picks the dart tower's target from balloons staying in its trigger, preferring the lowest
 * assignedNumber, and turns a body object to face it.
 */
using UnityEngine;

public class DartTowerFunctions : MonoBehaviour
{
    public int lowestCurrentNumber;
    public Transform targetThisOne;

    [SerializeField] private GameObject monkeyBody;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        monkeyBody.transform.LookAt(targetThisOne);
        // Keeps only the yaw from LookAt, so the body turns around the vertical axis and never
        // tilts.
        monkeyBody.transform.eulerAngles = new Vector3(0, monkeyBody.transform.eulerAngles.y, 0);
    }

    private void OnTriggerStay(Collider other)
    {
        
        if (other.GetComponent<NumberTracker>())
        {
            if(other.tag == "Bloon")
            {
                if (other.GetComponent<NumberTracker>().assignedNumber <= lowestCurrentNumber)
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
            // When any tracked object leaves, the target is cleared and the bar is raised, so the
            // next staying balloon of any number is taken.
            lowestCurrentNumber = 1000000;
            targetThisOne = null;
        }
    }
}
