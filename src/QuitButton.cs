using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QuitButton : MonoBehaviour
{
    //This script exits the game window when quit is clicked
    public void Quit()
    {
        Application.Quit();
    }
}
