/*
 * Shows ArrowText only while the mouse hovers over this object; it starts hidden.
 */
using UnityEngine;

public class ArrowDescription : MonoBehaviour
{
    public GameObject ArrowText;
    public void Start()
    {
        ArrowText.SetActive(false);
    }
    public void OnMouseOver()
    {
        ArrowText.SetActive(true);
    }
    public void OnMouseExit()
    {
        ArrowText.SetActive(false);
    }
}
