using UnityEngine;

public class Bomb_Explosion : MonoBehaviour
{
    /// <summary>
    /// Seconds left: the collider is active only for the first 0.25 s, and the object is removed at
    /// 0.75 s.
    /// </summary>
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0.75f;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if(timer <= 0.5f)
        {
            gameObject.GetComponent<SphereCollider>().enabled = false;
        }
        if(timer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
