using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DummyButtonFunctions : MonoBehaviour
{
    //---Variable Initialization---\\
    [SerializeField]
    private GameObject childImage;

    [SerializeField]
    private int towerCost;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // These images show only while Money is below towerCost. Money exactly equal to the cost
        // counts as affordable.
        if (towerCost <= Player_UI.Money)
        {
            gameObject.GetComponent<Image>().enabled = false;
            childImage.GetComponent<Image>().enabled = false;
        }
        else
        {
            gameObject.GetComponent<Image>().enabled = true;
            childImage.GetComponent<Image>().enabled = true;
        }
    }
}
