using UnityEngine;
using UnityEngine.AI;

public class KillAllBloons : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Destroys anything with a NavMeshAgent that enters this trigger, whatever its health.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<NavMeshAgent>())
        {
            Destroy(other.gameObject);
        }
    }
}
