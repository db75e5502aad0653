using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the sound slider's value as a whole-number percentage. For example, a slider at 0.456
/// shows "46".
/// </summary>
public class Sound_Num_Text : MonoBehaviour
{
    [SerializeField]
    private Transform soundSlider;

    [SerializeField]
    private Transform numText;

    [SerializeField]
    private float textVal;

    // Start is called before the first frame update
    void Start()
    {
        // The child order is fixed: child 1 must carry the Slider and child 0 the Text.
        soundSlider = gameObject.transform.GetChild(1);
        numText = gameObject.transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {
        textVal = Mathf.Round((100 * soundSlider.GetComponent<Slider>().value));
        numText.GetComponent<Text>().text = textVal.ToString() + "";
    }
}
