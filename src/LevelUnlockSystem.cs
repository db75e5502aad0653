/*
 * At scene start, looks up the active object named LevelUnlockHolder, whose LevelUnlocks flags
 * carry unlock progress across scene loads, and applies those flags to this scene's level select
 * objects. There are five sections with three difficulties each, giving fifteen pairs of a real
 * object and a dummy. For each pair whose flag is true, the real object is switched on and its
 * dummy switched off. A false flag changes nothing, so locked pairs keep whatever active states
 * the scene gave them. Start must run after the holder's Awake has resolved duplicates, so that
 * the lookup reaches the surviving holder.
 */
using UnityEngine;

public class LevelUnlockSystem : MonoBehaviour
{



    /// <summary>
    /// Real level objects, one per section and difficulty, each switched on in Start when the
    /// matching LevelUnlocks flag of the same name is true.
    /// </summary>
    [SerializeField]
    //SEF section
    GameObject SEFEasy;
    [SerializeField]
    GameObject SEFMedium;
    [SerializeField]
    GameObject SEFHard;

    [SerializeField]
    //VALDAVIO section
    GameObject VALDAVIOEasy;
    [SerializeField]
    GameObject VALDAVIOMedium;
    [SerializeField]
    GameObject VALDAVIOHard;

    [SerializeField]
    //EHS section
    GameObject EHSEasy;
    [SerializeField]
    GameObject EHSMedium;
    [SerializeField]
    GameObject EHSHard;

    [SerializeField]
    //LTE section
    GameObject LTEEasy;
    [SerializeField]
    GameObject LTEMedium;
    [SerializeField]
    GameObject LTEHard;

    [SerializeField]
    //CTD section
    GameObject CTDEasy;
    [SerializeField]
    GameObject CTDMedium;
    [SerializeField]
    GameObject CTDHard;

    /// <summary>
    /// Dummy objects paired by name with the real ones above; each one is switched off only in the
    /// same step that switches its real partner on.
    /// </summary>
    [SerializeField]
    //SEF Dummy section
    GameObject SEFEasyDummy;
    [SerializeField]
    GameObject SEFMediumDummy;
    [SerializeField]
    GameObject SEFHardDummy;

    [SerializeField]
    //VALDAVIO Dummy section
    GameObject VALDAVIOEasyDummy;
    [SerializeField]
    GameObject VALDAVIOMediumDummy;
    [SerializeField]
    GameObject VALDAVIOHardDummy;

    [SerializeField]
    //EHS Dummy section
    GameObject EHSEasyDummy;
    [SerializeField]
    GameObject EHSMediumDummy;
    [SerializeField]
    GameObject EHSHardDummy;

    [SerializeField]
    //LTE Dummy section
    GameObject LTEEasyDummy;
    [SerializeField]
    GameObject LTEMediumDummy;
    [SerializeField]
    GameObject LTEHardDummy;

    [SerializeField]
    //CTD Dummy section
    GameObject CTDEasyDummy;
    [SerializeField]
    GameObject CTDMediumDummy;
    [SerializeField]
    GameObject CTDHardDummy;


    /// <summary>
    /// Any object assigned here in the Inspector is replaced in Start by the result of the name
    /// lookup.
    /// </summary>
    [SerializeField]
    GameObject unlockObject;
    LevelUnlocks levelUnlocks;

    void Start()
    {
        // GameObject.Find returns only active objects, so a holder copy already switched off in
        // its own Awake is skipped; if no active object has this name it returns null, and the
        // next line then throws.
        unlockObject = GameObject.Find("LevelUnlockHolder");
        levelUnlocks = unlockObject.GetComponent<LevelUnlocks>();
        //if the level unlocks bool is true then the dummy object is switched off and the real one is switched on
        if (levelUnlocks.SEFEasy == true)
        {
            // Both objects of a pair are set together, keeping exactly one of the two active once
            // the level is unlocked.
            SEFEasy.SetActive(true);
            SEFEasyDummy.SetActive(false);
        }
        if (levelUnlocks.SEFMedium == true)
        {
            SEFMedium.SetActive(true);
            SEFMediumDummy.SetActive(false);
        }
        if (levelUnlocks.SEFHard == true)
        {
            SEFHard.SetActive(true);
            SEFHardDummy.SetActive(false);
        }

        if (levelUnlocks.VALDAVIOEasy == true)
        {
            VALDAVIOEasy.SetActive(true);
            VALDAVIOEasyDummy.SetActive(false);
        }
        if (levelUnlocks.VALDAVIOMedium == true)
        {
            VALDAVIOMedium.SetActive(true);
            VALDAVIOMediumDummy.SetActive(false);
        }
        if (levelUnlocks.VALDAVIOHard == true)
        {
            VALDAVIOHard.SetActive(true);
            VALDAVIOHardDummy.SetActive(false);
        }

        if (levelUnlocks.EHSEasy == true)
        {
            EHSEasy.SetActive(true);
            EHSEasyDummy.SetActive(false);
        }
        if (levelUnlocks.EHSMedium == true)
        {
            EHSMedium.SetActive(true);
            EHSMediumDummy.SetActive(false);
        }
        if (levelUnlocks.EHSHard == true)
        {
            EHSHard.SetActive(true);
            EHSHardDummy.SetActive(false);
        }

        if (levelUnlocks.LTEEasy == true)
        {
            LTEEasy.SetActive(true);
            LTEEasyDummy.SetActive(false);
        }
        if (levelUnlocks.LTEMedium == true)
        {
            LTEMedium.SetActive(true);
            LTEMediumDummy.SetActive(false);
        }
        if (levelUnlocks.LTEHard == true)
        {
            LTEHard.SetActive(true);
            LTEHardDummy.SetActive(false);
        }

        if (levelUnlocks.CTDEasy == true)
        {
            CTDEasy.SetActive(true);
            CTDEasyDummy.SetActive(false);
        }
        if (levelUnlocks.CTDMedium == true)
        {
            CTDMedium.SetActive(true);
            CTDMediumDummy.SetActive(false);
        }
        if (levelUnlocks.CTDHard == true)
        {
            CTDHard.SetActive(true);
            CTDHardDummy.SetActive(false);
        }
    }   
}
