/*
 * Gives a ring two hits. The second hit lowers the parent Bloon_Health_Move's ring count and has
 * it recheck its health before the ring is removed.
 */
using UnityEngine;

public class Fort_Moab_Rings : MonoBehaviour
{
    public GameObject moab;
    public Bloon_Health_Move moabScript;

    public int ringHealth;

    // Start is called before the first frame update
    void Start()
    {
        moabScript = gameObject.GetComponentInParent<Bloon_Health_Move>();
        ringHealth = 2;
    }

    public void CheckRingCount()
    {
        ringHealth -= 1;
        if(ringHealth <= 0)
        {
            moabScript.rings -= 1;
            moabScript.checkHealthStatus();
            Destroy(gameObject);
        }
    }
}
