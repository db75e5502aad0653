/*
 * Sends the player from a finished level to the next scene. Start finds the scene object named
 * "EndConditionHolder" and caches its WhatLevelIsThis component. LoadScene, called from a button,
 * reads that component's flags and loads the next, harder map of the same series. If none of the
 * flags it checks is set, it loads the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ContinueButtonFunctions : MonoBehaviour
{
    //---Variable Initialization---\\

    //---Reference Variable---\\

    [SerializeField]
    private GameObject levelObject;

    private WhatLevelIsThis levelFinder;

    // Start is called before the first frame update
    void Start()
    {
        levelObject = GameObject.Find("EndConditionHolder");

        // levelFinder is only set here, so Start must have run before LoadScene is called.
        levelFinder = levelObject.GetComponent<WhatLevelIsThis>();
    }

    public void LoadScene()
    {
        // The flags are tested in this order and the first true one wins, so if two are set the
        // earlier branch decides. A level that has none of these ten flags set ends in the else
        // branch and goes to "MainMenu".
        if (levelFinder.SEFEasy == true)
        {
            SceneManager.LoadScene("SEF_Level_Map_Medium");
        }

        else if (levelFinder.SEFMedium == true)
        {
            SceneManager.LoadScene("SEF_Level_Map_Hard");
        }

        else if (levelFinder.VALDAVIOEasy == true)
        {
            SceneManager.LoadScene("VALDAVIO_Medium");
        }

        else if (levelFinder.VALDAVIOMedium == true)
        {
            SceneManager.LoadScene("VALDAVIO_Hard");
        }

        else if (levelFinder.EHSEasy == true)
        {
            SceneManager.LoadScene("EHSLevel2");
        }

        else if (levelFinder.EHSMedium == true)
        {
            SceneManager.LoadScene("EHSLevel3");
        }

        else if (levelFinder.LTEEasy == true)
        {
            SceneManager.LoadScene("LTE_Level_Map_Medium");
        }

        else if (levelFinder.LTEMedium == true)
        {
            SceneManager.LoadScene("LTE_Level_Map_Hard");
        }

        else if (levelFinder.CTDEasy == true)
        {
            SceneManager.LoadScene("CTD_Medium_Map");
        }

        else if (levelFinder.CTDMedium == true)
        {
            SceneManager.LoadScene("CTD_Hard_Map");
        }

        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
