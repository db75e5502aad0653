using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class winNLoseButtonsSwitch : MonoBehaviour
{
    //a script to show the "Play Again" and "Quit" buttons, also enables the blocker that drops the UI in the background

    //inspector needed objects
    [SerializeField]
    GameObject playAgainButton;
    [SerializeField]
    GameObject quitButton;
    [SerializeField]
    GameObject buttonBlocker;
    [SerializeField]
    GameObject nextLevelButton;//new ui feature, let the player move on

    /// <summary>
    /// Called on both a win and a loss. The play again and quit buttons always show.
    /// </summary>
    public void switchThemOn()//called by both scripts
    {
        playAgainButton.SetActive(true);//show
        quitButton.SetActive(true);//show
        buttonBlocker.SetActive(true);//block

        // The next level button needs canWin and a difficulty above zero, so a loss never shows
        // it. WinCondition and WhatLevelIsThis must be on this same object.
        if (this.gameObject.GetComponent<WinCondition>().canWin && this.gameObject.GetComponent<WhatLevelIsThis>().whatDifficultyAmI > 0)//if waves are done, and they are not on the last level, show it
        {
            nextLevelButton.SetActive(true);//show
        }
    }
}
