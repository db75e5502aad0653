/*
 * Shows MissileText only while the mouse is over this object's collider, and hides it at start and
 * on exit.
 */
using UnityEngine;

public class MissileDescription : MonoBehaviour
{
    public GameObject MissileText;
    public void Start()
    {
        MissileText.SetActive(false);
    }
    public void OnMouseOver()
    {
        MissileText.SetActive(true);
    }
    public void OnMouseExit()
    {
        MissileText.SetActive(false);
    }
}
