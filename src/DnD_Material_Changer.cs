/*
 * Recolours a placement preview every frame from the canPlace flag of the parent drag-and-drop
 * component. It also shows a shared warning text while placement is refused.
 */
using UnityEngine;

public class DnD_Material_Changer : MonoBehaviour
{
    public UI_Object_DnD objectDnd;

    public GameObject cantPlaceText;
    public Material cantPlace;
    public Material canplace;

    void Awake()
    {
        // Resolved in Awake so Start can hide the warning text held by the canvas's pause
        // component.
        objectDnd = gameObject.GetComponentInParent<UI_Object_DnD>();
        cantPlaceText = GameObject.Find("VALDAVIO Canvas").GetComponent<Player_Pause>().cantPlaceText;
    }

    void Start()
    {
        cantPlaceText.SetActive(false);
    }

    void Update()
    {
        if (objectDnd.canPlace == true)
        {
            gameObject.GetComponent<Renderer>().material = canplace;
            cantPlaceText.SetActive(false);
        }
        else if (objectDnd.canPlace == false)
        {
            gameObject.GetComponent<Renderer>().material = cantPlace;
            cantPlaceText.SetActive(true);
        }
    }
}
