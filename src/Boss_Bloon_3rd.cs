using UnityEngine;

public class Boss_Bloon_3rd : MonoBehaviour
{
    public NavAgent agent;
    public float bloonMoveSpeed;
    public float gluedSpeed;
    public float invincibilityTimer;
    public float glueTimer;
    public int bloonType;

    // Start is called before the first frame update
    void Start()
    {
       // Only the agent is cached; the other fields are not read by this class.
       agent = GetComponent<NavAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
