using UnityEngine;

/// <summary>
/// The gunner description shows only while the cursor is over this object's collider.
/// </summary>
public class GunnerDescription : MonoBehaviour
{
    public GameObject GunnerText;
    // Start is called before the first frame update
    public void Start()
    {
        GunnerText.SetActive(false);
    }

    public void OnMouseOver()
    {
        GunnerText.SetActive(true);
    }

    public void OnMouseExit()
    {
        GunnerText.SetActive(false);
    }
}
