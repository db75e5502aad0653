/*
 * A bomb that flies forward at 8 units per second for up to 2 seconds. When it touches a collider
 * carrying Bloon_Health_Move, it spawns bombExplosion at its position and removes itself. If its
 * lifespan runs out first, it vanishes without exploding.
 */
using UnityEngine;

public class Projectile_Bomb : MonoBehaviour
{
  
    float projectileLifespan;
    public GameObject bombExplosion;

    // Start is called before the first frame update
    void Start()
    {
        projectileLifespan = 2f;
    }

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.GetComponent<Bloon_Health_Move>()){
            Instantiate(bombExplosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        projectileLifespan -= Time.deltaTime;
        if(projectileLifespan <= 0)
        {
            Destroy(gameObject);
        }
        transform.position += transform.forward * Time.deltaTime * 8f;
        
    }
}
