/*
 * Shows the dart description object only while the pointer is over this object's collider, and
 * hides it at start.
 */
using UnityEngine;

public class DartDescriptionText : MonoBehaviour
{
    public GameObject DartText;
    public void Start()
    {
        DartText.SetActive(false);
    }

    public void OnMouseOver()
    {
            DartText.SetActive(true);
    }

    public void OnMouseExit()
    {
        DartText.SetActive(false);
    }
}
