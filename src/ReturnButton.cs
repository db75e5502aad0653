using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReturnButton : MonoBehaviour
{
    //This script calls the main menu when the return to menu button is pressed
    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
