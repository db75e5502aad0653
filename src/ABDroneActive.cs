using UnityEngine;
using UnityEngine.AI;

public class ABDroneActive : MonoBehaviour
{
    [SerializeField]
    GameObject droneButton;
    [Header("Select Drone Object")]
    public GameObject DroneObject;
    private int RearmCounter = 0;
    private int ButtonShownAt = 0;
        [SerializeField]
    bool spawnAble;
    [Header("Select Count Button for Respawn (Normally Start Button")]
    public GameObject RndCounter;
    // Start is called before the first frame update
    void Start()
    {
        
     // GameObject.Find only sees active objects, so "DroneLaunch" must be active when Start runs.
     droneButton = GameObject.Find("DroneLaunch"); //locate our hidden gameobject within our settings that allows for drone repawning!
      RndCounter = GameObject.Find("StartButton"); //locate our Start button object to count our rounds according to our object settings
            
    
    }

    // Update is called once per frame
    void Update()
    {
        // The button is shown once when the counter reaches exactly 5 or 10, so a launch keeps it
        // hidden until the next of them; other values leave it unchanged.
        if (RearmCounter == 5 && ButtonShownAt != 5)
        {
            ButtonShownAt = RearmCounter;
            droneButton.SetActive(true); //if we are on round five, show the button and pay the cost you can spawn again!
        }
        else if (RearmCounter == 10 && ButtonShownAt != 10)
        {
            ButtonShownAt = RearmCounter;
            droneButton.SetActive(true); //On round 10 give playersm 2 respawn options again, though since its the final level they will
            // probably not use it as they are low on completions and survivability is not a thing ;)
        }

        
            


    }
    /// <summary>
    /// Hides the button first so one click launches a single drone.
    /// </summary>
    public void ActivateDrone()
    {
        droneButton.SetActive(false); //if we are allowed to spawn a drone, hide the launch button
        spawnAble = true;  //since we cant get another drone we are allowed to spawn one back ie we had one die or were given one free
        SpawnDrone();   //pair with the spawndrone function call to check and spawn our drones
    }
    void SpawnDrone()
    {
        // The drone appears at this spawner's position and rotation.
        Instantiate(DroneObject, transform.position, transform.rotation); //Instanitate the object of our drone after we click the button
        spawnAble = false;  //no longer allow us to spawn after we have spawned one
    }
    /// <summary>
    /// Each call counts one round; the drone button returns after the fifth and tenth calls.
    /// </summary>
    public void ReArmDrone() //every X rounds the settings in unity will mark a call to this to make the spawner active and filtered
    {                        //this will basically bring back our ability to spawn a new drone which we killed in combat or sucrifically saved our core with
        RearmCounter += 1;           
    }
}
