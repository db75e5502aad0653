/*
 * Shows the glue description object only while the pointer is over this object's collider, and
 * hides it at start.
 */
using UnityEngine;

public class GlueDescription : MonoBehaviour
{
    public GameObject GlueText;
    public void Start()
    {
        GlueText.SetActive(false);
    }

    public void OnMouseOver()
    {
        GlueText.SetActive(true);
    }

    public void OnMouseExit()
    {
        GlueText.SetActive(false);
    }
}
