using UnityEngine;
using UnityEngine.SceneManagement;

public class UIControl : MonoBehaviour
{
    //enables the buttons to actually do something, holy hell, right?
    public void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    public void ResetScene()
    {
        // Reloads by build index, so the whole active scene restarts from its saved state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }    


    public void QuitGame()
    {
        Application.Quit();
    }
}
