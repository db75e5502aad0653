/*
 * Toggles the global audio pause, saves it in PlayerPrefs under MUTED so it survives restarts, and
 * shows the matching icon.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.Image soundOnIcon;
    [SerializeField]
    private UnityEngine.UI.Image soundOffIcon;
    private bool isMuted = false;

    private void Start()
    {
        // A missing key reads as 0, so audio starts unmuted.
        isMuted = PlayerPrefs.GetInt("MUTED") == 1 ? true : false;   

        AudioListener.pause = isMuted;
        UpdateButtonIcon();
    }

    public void MutePressed()
    {
        isMuted = !isMuted;
        AudioListener.pause = isMuted;
        PlayerPrefs.SetInt("MUTED",isMuted?1:0);
        UpdateButtonIcon();
    }

    /// <summary>
    /// Exactly one of the two icons is enabled at a time.
    /// </summary>
    private void UpdateButtonIcon()
    {
        if(isMuted == false)
        {
            soundOnIcon.enabled = true;
            soundOffIcon.enabled = false;
        }
        else
        {
            soundOnIcon.enabled = false;
            soundOffIcon.enabled = true;
        }
    }
}
