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

    private static LevelUnlocks instance;

    private void Awake()
    {
        // Later copies, from scenes that contain this object again, remove themselves, so only the
        // first holder and its unlocks survive scene loads. A copy is switched off at once, since
        // Destroy waits for the frame's end and the Start lookups by name run before that.
        if (instance != null && instance != this)
        {
            this.gameObject.SetActive(false);
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
}
