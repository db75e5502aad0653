using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.AI;

///<summary> This C# file controls the navigation of all of our small enemy drones that we spawn using the "AISpawner" file
///which contains a sphere that hosts this code through the instance of the prefab. It uses waypoints to navigate around
///the map and has predefined positions on said map for the drones to follow. This script is a building block 
///that stores the navigation between location on our map for our script "AISpawner.cs" </summary>

public class NavAgent : MonoBehaviour
{
    public GameObject navPointMainFrame;
    public GameObject currentDestination;
    NavMeshAgent myNavAgent;

    [SerializeField]
    Transform[] myNavPoint;
    public int navIndex;


    void Awake()
    {
        
        
    }
    void Start()
    {
        // The object must be active and named exactly "NavAgentMainframe", or Find returns null.
        navPointMainFrame = GameObject.Find("NavAgentMainframe"); //locate our empty object that holds our Navpoint Array
        // This shares the mainframe's array, so edits to it reach every agent.
        myNavPoint = navPointMainFrame.GetComponent<NavAgentMainframe>().NavPoints; //get our navpoint and store it to our own array
        myNavAgent=GetComponent<NavMeshAgent>();
        // Without this the agent slows down as it nears each waypoint.
        myNavAgent.autoBraking = false;
        // With zero angular speed the agent never turns to face its path.
        myNavAgent.angularSpeed = 0;


        FindDestination(); //locate and set our destination to our next waypoint

    }
    ///<summary> This function finds our destination on our map and stores it as our next navpoint at our assigned position "navIndex"
    ///which is changed each time we get to a waypoint. The navmesh agent moves us from our current position to the waypoint for 
    ///each Update frame, our OnTrigger function tells us when we have arrived so we can move on. </summary>
    void FindDestination()
    {
        // navIndex must stay within 0 to Length-1; an empty array throws here.
        Vector3 destinationPosition = myNavPoint[navIndex].transform.position;
        currentDestination = myNavPoint[navIndex].gameObject;
        myNavAgent.SetDestination(destinationPosition);
    }
    ///<summary> This function is called when we get close to our waypoint, our waypoint objects are assigned a collider that we
    ///encounter when we get close to its position, we keep track with our navIndex(Assigned Waypoint Number) and then we update
    ///this count so that we look for the next one in our list. see the barriers object in the scene to find the nav mesh area 
    ///and waypoint colliders. </summary>
    void OnTriggerEnter(Collider other)
    {
        // Only the current waypoint advances the index; other triggers are ignored.
        if(other.gameObject==myNavPoint[navIndex].gameObject)
        {
            navIndex++;
            // With four waypoints, index 3 goes to 4 and wraps to 0, so the route loops.
            if(navIndex>=myNavPoint.Length)
            {
                navIndex = 0;
            }
            FindDestination();
        }
    }
    void FixedUpdate()
    {
        
        // This resets the same destination each physics step; only OnTriggerEnter moves to the
        // next one.
        FindDestination();//call to check if we have arrived at our destination and move on to next Destination Point when we are
    }                     //still on navmesh we are being moved along and updated as we can see with this update call.
}
