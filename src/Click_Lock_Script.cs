using UnityEngine;

public class Click_Lock_Script : MonoBehaviour
{
    public AudioSource source;
    public GameObject ring; //drag in inspector

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value, so the AudioSource must be on this object.
        source= GetComponent<AudioSource>();
    }

    /// <summary>
    /// Only fires if this object has a Collider.
    /// </summary>
    void OnMouseDown()
    {
        ring.GetComponent<Fort_Moab_Rings>().CheckRingCount();

        source.Play();
        Destroy(gameObject);
    }
}
