using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreditsButton : MonoBehaviour
{
    //This script loads the credits on the main menu when the credits button is clicked
    public void Credits()
    {
        // The "Credits" scene must be listed in the build settings.
        SceneManager.LoadScene("Credits");
    }
}
