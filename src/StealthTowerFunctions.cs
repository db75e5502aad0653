using UnityEngine;

/// <summary>
/// Aims the monkey body at the balloon in its trigger with the lowest NumberTracker.assignedNumber.
/// </summary>
public class StealthTowerFunctions : MonoBehaviour
{
    //---Variable Initialization---\\

    public int lowestCurrentNumber;

    public Transform targetThisOne;
    
    [SerializeField]
    private GameObject monkeyBody;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        monkeyBody.transform.LookAt(targetThisOne);

        // Keeps only the yaw, so the body turns on the ground plane and never tilts up or down
        // toward a balloon.
        monkeyBody.transform.eulerAngles = new Vector3(0, monkeyBody.transform.eulerAngles.y, 0);
    }

    //---Begin Detection---\\

    private void OnTriggerStay(Collider other)
    {//Detect the balloon with the lowest number!
        // The <= lets a tie, or the same balloon staying inside, be chosen again on every physics
        // step.
        if(other.GetComponent<NumberTracker>() && other.GetComponent<NumberTracker>().assignedNumber <= lowestCurrentNumber)
        {//Set the current lowest number to detected balloon's!
            lowestCurrentNumber = other.GetComponent<NumberTracker>().assignedNumber;

            targetThisOne = other.GetComponent<Transform>();

        }


    }

    //---If the detected balloon exits the radius---\\

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<NumberTracker>())
        {
            // Any tracked balloon leaving clears the target, even while others remain. Those are
            // picked again on the next OnTriggerStay, because every number up to this value passes
            // the check.
            lowestCurrentNumber = 1000000;
            targetThisOne = null;

        }
    }

}
//---End of Script---\\
