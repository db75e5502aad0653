using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinCondition : MonoBehaviour
{
    /* a script to hold all win conditions, the flow is as follows :
     * 1. a code checks if the wave number has reached the wave needed to win
     * 2. if it does, then it checks if the player has died
     * 3. if not, then the level is won, the next levels are unlocked and the end buttons are shown
     */

    [SerializeField]
    GameObject waveTracker;//an object with critical data of the wave count
    WaveLevelsV2 trackerScript;//the script
    [SerializeField]
    GameObject loseConditionHolder;//holder of the lose condition that checks if the player is dead
    LoseCondition loseCondition;//its script

    public Text winText;//the "you win messages
    public bool canWin = false;//whether the player has accomplished everything they need to win

    [SerializeField]
    GameObject unlockObject;//the unlock holder
    LevelUnlocks levelUnlocks;//the unlock script
    
    void Start()//get all required code
    {
        trackerScript = waveTracker.GetComponent<WaveLevelsV2>();
        loseCondition = loseConditionHolder.GetComponent<LoseCondition>();
        // The inspector value of unlockObject is replaced by this scene lookup, so the holder must
        // be named exactly LevelUnlockHolder. If no such object exists, the next line throws.
        unlockObject = GameObject.Find("LevelUnlockHolder");
        levelUnlocks = unlockObject.GetComponent<LevelUnlocks>();
    }
    void Update()
    {
        // This runs every frame, and nothing here clears canWin. Once a win holds, the text,
        // unlocks and buttons are reapplied on each frame.
        if (canWin)//if they can win
        {
            // Exactly one mode flag must be set. With none or several set, no branch matches and
            // the level cannot be won.
            if(trackerScript.easyMode && !trackerScript.mediumMode && !trackerScript.hardMode)//rudimentary wave check
            {
                // This needs an exact match on 10.5 (15.5 for medium, 20.5 for hard). The W key
                // below writes the same values, so change both together. Only health above 0
                // counts as alive.
                if (trackerScript.curWave == 10.5 && loseCondition.playerHealth > 0)//more rudimentary wave check and a sanity lost con check
                {
                    // Level flags are tested in order and only the first true one is handled, so
                    // each scene should set just one.
                    if (this.gameObject.GetComponent<WhatLevelIsThis>().SEFEasy)
                    {
                        winText.text = "You beat Hill Ville Stage 1!";
                        levelUnlocks.SEFMedium = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();

                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().VALDAVIOEasy)
                    {
                        winText.text = "You beat Theater Stage 1!";
                        levelUnlocks.VALDAVIOMedium = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();

                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().LTEEasy)
                    {
                        winText.text = "You beat Aquatics Stage 1!";
                        levelUnlocks.LTEMedium = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();

                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().CTDEasy)
                    {
                        winText.text = "You beat Maze Stage 1!";
                        levelUnlocks.CTDMedium = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().EHSEasy)
                    {
                        winText.text = "You beat Cave-In Stage 1!";
                        levelUnlocks.EHSMedium = true;
                        // Beating Cave-In easy also opens Hill Ville easy, continuing the unlock
                        // chain.
                        levelUnlocks.SEFEasy = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }

                }
            }
            else if (!trackerScript.easyMode && trackerScript.mediumMode && !trackerScript.hardMode)
            {
                if (trackerScript.curWave == 15.5 && loseCondition.playerHealth > 0)
                {
                    if (this.gameObject.GetComponent<WhatLevelIsThis>().SEFMedium)
                    {
                        winText.text = "You beat Hill Ville Stage 2!";
                        levelUnlocks.SEFHard = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().VALDAVIOMedium)
                    {
                        winText.text = "You beat Theater Stage 2!";
                        levelUnlocks.VALDAVIOHard = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().LTEMedium)
                    {
                        winText.text = "You beat Aquatics Stage 2!";
                        levelUnlocks.LTEHard = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().CTDMedium)
                    {
                        winText.text = "You beat Maze Stage 2!";
                        levelUnlocks.CTDHard = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().EHSMedium)
                    {
                        winText.text = "You beat Cave-In Stage 2!";
                        levelUnlocks.EHSHard = true;
                        // Beating Cave-In medium also opens Maze easy.
                        levelUnlocks.CTDEasy = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                }
            }
            else if (!trackerScript.easyMode && !trackerScript.mediumMode && trackerScript.hardMode)
            {
                if (trackerScript.curWave == 20.5 && loseCondition.playerHealth > 0)
                {
                    if (this.gameObject.GetComponent<WhatLevelIsThis>().SEFHard)
                    {
                        winText.text = "You beat Hill Ville Stage 3!";
                        // Hill Ville's final stage opens Aquatics easy rather than a further tier
                        // of its own.
                        levelUnlocks.LTEEasy = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().VALDAVIOHard)
                    {
                        winText.text = "You beat Theater Stage 3!";
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().LTEHard)
                    {
                        winText.text = "You beat Aquatics Stage 3!";
                        // lock2, together with lock1 from Maze hard, opens Theater easy below.
                        levelUnlocks.lock2 = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().CTDHard)
                    {
                        winText.text = "You beat Maze Stage 3!";
                        levelUnlocks.lock1 = true;
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                    else if (this.gameObject.GetComponent<WhatLevelIsThis>().EHSHard)
                    {
                        winText.text = "You beat Cave-In Stage 3!";
                        this.gameObject.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
                    }
                }
            }
        }
        // This is checked every frame whatever canWin is, so Theater easy opens once both locks
        // are set, in either order.
        if (levelUnlocks.lock1 && levelUnlocks.lock2)
        {
            levelUnlocks.VALDAVIOEasy = true;
        }
        // Forces the win values for the current mode. Health must still be above 0, and with no
        // single mode set nothing happens.
        if (Input.GetKeyDown(KeyCode.W))//skip levels, just for debugging
        {
            if (trackerScript.easyMode && !trackerScript.mediumMode && !trackerScript.hardMode)
            {
                canWin = true;
                trackerScript.curWave = 10.5;
            }
            else if (!trackerScript.easyMode && trackerScript.mediumMode && !trackerScript.hardMode)
            {
                canWin = true;
                trackerScript.curWave = 15.5;
            }
            else if (!trackerScript.easyMode && !trackerScript.mediumMode && trackerScript.hardMode)
            {
                canWin = true;
                trackerScript.curWave = 20.5;
            }
        }
    }
}
