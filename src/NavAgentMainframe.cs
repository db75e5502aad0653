using UnityEngine;
using UnityEngine.AI;

public class NavAgentMainframe : MonoBehaviour
{
    /// <summary>
    /// Holds navigation points set in the Inspector. This class itself reads none of them.
    /// </summary>
    public Transform[] NavPoints;

   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
