/*
 * Shows a description object while the pointer is over this collider and hides it when the pointer
 * leaves.
 */
using UnityEngine;

public class Description_Show_Script : MonoBehaviour
{
    [SerializeField] private GameObject descriptionText;

    private void OnMouseOver()
    {
        descriptionText.SetActive(true);
    }

    private void OnMouseExit()
    {
        descriptionText.SetActive(false);
    }
}
