/*
 * Drives a launcher animator's door: ToggleLauncher sets its ToggleDoor flag to false and
 * RearmDrone sets it to true.
 */
using UnityEngine;

public class DroneManager : MonoBehaviour
{
    Animator DroneLaunchAnim;

    void Start()
    {
        DroneLaunchAnim = GetComponent<Animator>();
    }

     public void ToggleLauncher()
    {
        DroneLaunchAnim.SetBool("ToggleDoor", false);
    }

    public void RearmDrone()
    {
        DroneLaunchAnim.SetBool("ToggleDoor", true);
    }
}
