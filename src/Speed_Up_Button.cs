/*
 * Toggles game speed between normal and double from a UI button and keeps the label in step with
 * Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speed_Up_Button : MonoBehaviour
{
    private bool isDoubleSpeed;

    [SerializeField]
    private Text buttonText;

    // Start is called before the first frame update
    void Start()
    {
        isDoubleSpeed = false;
        buttonText.text = "1x";
    }

    public void SpeedChange()
    {
        // Each call flips the flag, so a second press returns to 1x. Start only resets the flag
        // and the label, not Time.timeScale.
        isDoubleSpeed = !isDoubleSpeed;

        if (isDoubleSpeed)
        {
            Time.timeScale = 2;
            buttonText.text = "2x";
        }

        else
        {
            Time.timeScale = 1;
            buttonText.text = "1x";
        }
    }
}
