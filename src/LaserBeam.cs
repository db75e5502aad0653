using UnityEngine;

/// <summary>
/// Attached to the laser beam prefab. Both Unity callbacks here are empty.
/// </summary>
public class LaserBeam : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
