using UnityEngine;
using UnityEngine.AI;

public class ABDronNavAgent : MonoBehaviour
{
    NavMeshAgent myNavAgent;
    public GameObject navPointDrone; //change this public variable via  inspector to change the assignment for this object
    //to change the lcoation of this we will change a query of a string, in this case to "ABDroneNavPoint" to whatever we name 
    //this object that we want as our destination. This allows us to host differnt locations with differnt labels to have 
    //differnt drones go to different locations. this is called with our find destinaiton string
    void Start()
    {
        // The object must be active and named "ABDroneNavPoint" for Find to return it.
        navPointDrone = GameObject.Find("ABDroneNavPoint"); //string name that holds our pre-stored navpoint destination for our drones
        myNavAgent = GetComponent<NavMeshAgent>();
        FindDestination();
        if (navPointDrone == null) //if our navpoint does not exist send us a nice message so we can find our connection "LOG debug check"
        {
            Debug.Log("Nav Point Not Found");
        }
    }

        //This function locates the destination path for our drone and sets it as the destination
    void FindDestination()
    {
        if (navPointDrone == null) //no navpoint means no destination; Start logs it once, and nothing throws every frame
        {
            return;
        }
        Vector3 destinationPosition = navPointDrone.transform.position;
        myNavAgent.SetDestination(destinationPosition);
    }
    /// <summary>
    /// The parameterless form fires on any trigger and re-sets the same destination.
    /// </summary>
    void OnTriggerEnter() //When we hit the nav point move us back at our NavpOint provided else not trigger called
    {                     //this slows down our spawner to make for a more slowed and even pace (y)
        FindDestination();
    }

    void Update() // this destination update call keeps us moving AND in case we dont hit the trigger we will still go around until hit
    {
        // Setting the destination every frame keeps the agent on the target even if it moves.
        FindDestination();

    }
}
