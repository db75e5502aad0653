using UnityEngine;

public class NullBloonFunction : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes the object on its first frame, so spawning it leaves nothing lasting in the
        // scene.
        Destroy(gameObject);
    }
  
}
