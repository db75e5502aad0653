using UnityEngine;

public class CookieBloonFunctions : MonoBehaviour
{
    public GameObject endConditionHolder;

    [SerializeField] private GameObject poppingEffect;

    // Start is called before the first frame update
    void Start()
    {
        endConditionHolder = GameObject.Find("EndConditionHolder");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Popped by clicking rather than by towers: pays 5, counts toward the wave tally, shows the
    /// effect one unit above, then removes itself.
    /// </summary>
    private void OnMouseDown()
    {
        Player_UI.Money += 5;
        endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes += 1;
        Instantiate(poppingEffect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.Euler(90, 0, 0));
        Destroy(gameObject);
    }
}
