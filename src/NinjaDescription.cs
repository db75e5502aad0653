/*
 * Shows Ninjatext only while the mouse is over this object's collider, and hides it at start and
 * on exit.
 */
using UnityEngine;

public class NinjaDescription : MonoBehaviour
{
    public GameObject Ninjatext;
    public void Start()
    {
        Ninjatext.SetActive(false);
    }
    public void OnMouseOver()
    {
        Ninjatext.SetActive(true);
    }
    public void OnMouseExit()
    {
        Ninjatext.SetActive(false);
    }
}
