using UnityEngine;

/// <summary>
/// Textfield must be assigned in the inspector before SetText is called.
/// </summary>
public class ButtonRoundText : MonoBehaviour
{
    //This class just changes the text on the button
    public UnityEngine.UI.Text Textfield;

    public void SetText(string text)
    {
        Textfield.text = text;
    }
}
