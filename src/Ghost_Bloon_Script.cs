/*
 * Removes this balloon on the first physics step in which the AISpawner on the object named
 * SpawnPoint reports AllowedtoSpawn.
 */
using UnityEngine;
using UnityEngine.AI;

public class Ghost_Bloon_Script : MonoBehaviour
{
    [SerializeField] private AISpawner spawnerScript;
    [SerializeField] private Bloon_Health_Move BloonScript;

    private void Start()
    {
        BloonScript = gameObject.GetComponent<Bloon_Health_Move>();
        spawnerScript = GameObject.Find("SpawnPoint").GetComponent<AISpawner>();
    }
    private void FixedUpdate()
    {
        if(spawnerScript.AllowedtoSpawn)
        {
            Destroy(gameObject);
        }
    }
}
