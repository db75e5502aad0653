using UnityEngine;

public class Scrolling_Text : MonoBehaviour
{
    [SerializeField]
    Rigidbody rBody;
    void Start()
    {
        rBody = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Moves 50 units per second along its own up axis through the transform, not through the
        // Rigidbody.
        transform.position += transform.up * Time.deltaTime * 50;
    }
}
