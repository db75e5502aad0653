/*
 * Steps through tutorial pages. Each flip hides every active object tagged TutorialUI, waits 0.01
 * s, then activates the entries at the next index in both pages and levelMechanics. Start sets
 * pageIndex to -1 so that the first flip shows index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VALDAVIO_Tutorial_UI : MonoBehaviour
{
    [SerializeField]
    GameObject[] pages;
    [SerializeField]
    GameObject[] levelMechanics;

    public int pageIndex;


    // Start is called before the first frame update
    void Start()
    {
        pageIndex = -1;
        flipPageRoutine();
    }

    public void deactivatePages()
    {
        GameObject[] gObj = GameObject.FindGameObjectsWithTag("TutorialUI");
        foreach (var obj in gObj)
        {
            if (obj.activeInHierarchy == true)
            {
                obj.SetActive(false);
            }
        }
    }

    public void nextPage()
    {
        pageIndex += 1;
        // Both arrays are indexed together, so each needs at least as many entries as there are
        // flips. A flip past the end throws IndexOutOfRangeException after the old pages are
        // already hidden.
        pages[pageIndex].gameObject.SetActive(true);
        levelMechanics[pageIndex].gameObject.SetActive(true);
    }

    public IEnumerator flipToNextPage()
    {
        deactivatePages();
        yield return new WaitForSeconds(0.01f);
        nextPage();
    }
    public void flipPageRoutine()
    {
        StartCoroutine(flipToNextPage());
    }
}
