/*
 * Shows the ice description object only while the pointer is over this object's collider, and
 * hides it at start.
 */
using UnityEngine;

public class IceDescriptionText : MonoBehaviour
{
    public GameObject iceText;
    public void Start()
    {
        iceText.SetActive(false);
    }

    public void OnMouseOver()
    {
        iceText.SetActive(true);
    }

    public void OnMouseExit()
    {
        iceText.SetActive(false);
    }
}
