using UnityEngine;

/// <summary>
/// Follows the mouse on the x/z plane at a fixed height, giving Gunner_Shoot something to aim at.
/// </summary>
public class Gunner_Ref_Point : MonoBehaviour
{
    [SerializeField] private Vector3 mousePos;
    [SerializeField] private Rigidbody rBody;
    [SerializeField] private float rayHitDistance;
    [SerializeField] public float yMod;

    private void Awake()
    {
        rBody = gameObject.GetComponent<Rigidbody>();
    }
    // Start is called before the first frame update
    void Start()
    {
        rBody.position = new Vector3(mousePos.x, mousePos.y, mousePos.z);
    }

    // Update is called once per frame
    void Update()
    {
        // Only x and z of the converted point are used; the height always comes from yMod.
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        rBody.position = new Vector3(mousePos.x, yMod, mousePos.z);
    }
}
