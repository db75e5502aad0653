using UnityEngine;

//This script keeps the player's level unlock progression across scene loads
public class LevelUnlocks : MonoBehaviour
{
    public bool SEFEasy;
    public bool SEFMedium;
    public bool SEFHard;
    public bool VALDAVIOEasy;
    public bool VALDAVIOMedium;
    public bool VALDAVIOHard;
    public bool EHSEasy;
    public bool EHSMedium;
    public bool EHSHard;
    public bool LTEEasy;
    public bool LTEMedium;
    public bool LTEHard;
    public bool CTDEasy;
    public bool CTDMedium;
    public bool CTDHard;

    public bool lock1;
    public bool lock2;

    private void Awake()
    {
        // Every scene that contains this object adds another surviving copy.
        DontDestroyOnLoad(this.gameObject);
    }
}
