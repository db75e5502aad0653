/*
 * Flies forward at 8 units per second until its lifespan or arrowHealth runs out.
 */
using UnityEngine;

public class Arrow_Projectile : MonoBehaviour
{
    public int arrowHealth;
    private float arrowLifespan;
    private void Start()
    {
        arrowLifespan = 0.33f;
    }
    public void subractBulletHealth()
    {
        arrowHealth--;

    }
    void Update()
    {
        arrowLifespan -= Time.deltaTime; 
        // At 8 units per second, 0.33 seconds caps travel near 2.64 units.
        if (arrowHealth <= 0 || arrowLifespan <= 0)
        {
            Destroy(gameObject);
        }
        transform.position += transform.forward * Time.deltaTime * 8f;
    }

}
