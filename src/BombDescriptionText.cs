/*
 * Shows the bomb description object only while the pointer is over this object's collider, and
 * hides it at start.
 */
using UnityEngine;

public class BombDescriptionText : MonoBehaviour
{
    public GameObject bombText;
    public void Start()
    {
        bombText.SetActive(false);
    }

    public void OnMouseOver()
    {
        bombText.SetActive(true);
    }

    public void OnMouseExit()
    {
        bombText.SetActive(false);
    }
}
