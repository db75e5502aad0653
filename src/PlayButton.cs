using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayButton : MonoBehaviour
{
    //This script opens the game screen when the play button is clicked
    public void Play()
    {
        SceneManager.LoadScene("MetricsLevel");
    }
}
