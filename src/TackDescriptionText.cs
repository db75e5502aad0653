using UnityEngine;

/// <summary>
/// Shows tackText only while the mouse is over this object's collider. It is hidden at start.
/// </summary>
public class TackDescriptionText : MonoBehaviour
{

    public GameObject tackText;

    public void Start()
    {
        tackText.SetActive(false);
    }

    //called when mouse enters trigger hitbox

    public void OnMouseOver()
    {
        tackText.SetActive(true);
    }

    //called when mouse leaves trigger hitbox    

    public void OnMouseExit()
    {
        tackText.SetActive(false);
    }
}
