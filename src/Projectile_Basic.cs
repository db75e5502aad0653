using UnityEngine;

public class Projectile_Basic : MonoBehaviour
{
    public int projectileHealth;
    float projectileLifespan;

    // Start is called before the first frame update
    void Start()
    {
        // At 8 units per second, a 0.33 s life gives a range of about 2.6 units.
        projectileLifespan = 0.33f;
    }

    public void subtractBulletHealth()
    {
        projectileHealth -= 1;
    }

    // Update is called once per frame
    void Update()
    {
        projectileLifespan -= Time.deltaTime;
        // Removed once hits have used up its health or its time runs out. Destroy takes effect
        // after the frame, so the move below still runs once.
        if (projectileHealth <= 0 || projectileLifespan <= 0)
        {
            Destroy(gameObject);
        }
        transform.position += transform.forward * Time.deltaTime * 8f;

        
    }
}
