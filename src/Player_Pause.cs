/*
 * Pauses and resumes the game with the Escape key. Pausing sets Time.timeScale to 0, shows the
 * pause menu and hides both gameplay canvases, the spawner object and the placement hints;
 * unpausing restores timeScale 1 and the gameplay objects. summonOptions swaps the pause menu for
 * the options menu without resuming time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player_Pause : MonoBehaviour
{
    public GameObject canvas1;
    public GameObject canvas2;
    public GameObject spawnerObject;
    public GameObject optionsMenu;
    public GameObject pauseMenu;
    public GameObject cantPlaceText;
    public GameObject cancelText;
    // Start is called before the first frame update
    void Start()
    {
        // Start forces the unpaused state, so the scene begins with time running even if an
        // earlier pause left the global timeScale at 0.
        unpause();
    }

    public void pauseGame()
    {
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        optionsMenu.SetActive(false);
        spawnerObject.SetActive(false);
        canvas1.SetActive(false);
        canvas2.SetActive(false);
        cantPlaceText.SetActive(false);
        cancelText.SetActive(false);
        
    }

    public void unpause()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        optionsMenu.SetActive(false);
        spawnerObject.SetActive(true);
        canvas1.SetActive(true);
        canvas2.SetActive(true);
        cantPlaceText.SetActive(false);
        

    }

    public void summonOptions()
    {
        pauseMenu.SetActive(false);
        optionsMenu.SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Both clauses require the pause menu to be hidden. Escape therefore pauses from play
            // or from the options menu, which returns to the pause menu, and resumes only from the
            // pause menu itself.
            if (pauseMenu.activeInHierarchy == false && optionsMenu.activeInHierarchy == false || !pauseMenu.activeInHierarchy && optionsMenu.activeInHierarchy)
            {
                pauseGame();
            }
            else if(pauseMenu.activeInHierarchy == true)
            {
                unpause();
            }
        }
    }
}
