/*
 * Fires a dart from the gunner four times a second while a wave is running. It aims at a reference
 * point that follows the mouse, at that point's yMod height.
 */
using UnityEngine;

public class Gunner_Shoot : MonoBehaviour
{
    private Vector3 mousePos;
    [SerializeField] private GameObject referencePoint;
    public GameObject dart;
    public float firingSpeed;
    private float attackTimer;

    public EndofWaveCondition waveConditionScript;

    private void Start()
    {
        referencePoint = GameObject.Find("Gunner_Reference_Point");
        // Overrides the Inspector value, so 1/4 gives one shot every 0.25 s.
        firingSpeed = 4f;
        waveConditionScript = GameObject.Find("EndConditionHolder").GetComponent<EndofWaveCondition>();
        attackTimer = 1f/firingSpeed;
    }

    public void attack()
    {
        Instantiate(dart, transform.position, transform.rotation);
    }
    // Update is called once per frame
    void Update()
    {
        attackTimer -= Time.deltaTime;
        // The timer keeps falling between waves, so the first shot of a wave goes out on that
        // wave's first frame.
        if(attackTimer <= 0 && !(waveConditionScript.canStartNextWave))
        {
            attack();
            attackTimer = 1/firingSpeed;
        }
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        gameObject.transform.LookAt(new Vector3(referencePoint.transform.position.x, referencePoint.gameObject.GetComponent<Gunner_Ref_Point>().yMod, referencePoint.transform.position.z));
    }
}
