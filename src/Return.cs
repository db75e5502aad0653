/*
 * Calling MainMenu() replaces the current scene with the scene named MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Return : MonoBehaviour
{
    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
