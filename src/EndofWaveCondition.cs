/*
 * Decides when a wave is over and the next may start. While LoseCondition's playerHealth is above
 * zero, each frame compares the public count defOrEscNmes with WaveLevelsV2's endConditionLimit.
 * When the count reaches the limit, or the limit is zero, it shows the start button and the tip
 * canvas and sets WinCondition.canWin, once per wave. Otherwise it hides them, clears canWin and
 * re-arms the one-time guard.
 */
using UnityEngine;

public class EndofWaveCondition : MonoBehaviour
{
//---Variable Initialization---\\

    public int defOrEscNmes;

    [SerializeField]
    private GameObject waveTracker;
    private WaveLevelsV2 trackerScript;

    public bool canStartNextWave = false;

    [SerializeField]
    private GameObject loseCondition;
    private LoseCondition loseConditionScript;

    [SerializeField]
    private GameObject startButton;

    public GameObject tipCanvas;

    [SerializeField]
    private int oneTimer;

    // Start is called before the first frame update
    void Start()
    {
        trackerScript = waveTracker.GetComponent<WaveLevelsV2>();
        loseConditionScript = loseCondition.GetComponent<LoseCondition>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing here changes once playerHealth is 0 or below.
        if(loseConditionScript.playerHealth > 0)
        {
            if (defOrEscNmes >= trackerScript.endConditionLimit || trackerScript.endConditionLimit == 0)
            {
                // oneTimer lets the show step run once per finished wave: after it rises to 1 this
                // block is skipped until the hide branch sets it back to 0.
                if (oneTimer <= 0)
                {
                    canStartNextWave = true;
                    startButton.SetActive(true);
                    tipCanvas.SetActive(true);
                    // isGone is cleared so the freshly shown tip is not hidden again by the isGone
                    // check at the end of this same Update.
                    tipCanvas.GetComponentInChildren<ClickToDisappear>().isGone = false;

                    gameObject.GetComponent<WinCondition>().canWin = true;

                    oneTimer++;
                }
            }

           else if ((defOrEscNmes < trackerScript.endConditionLimit && trackerScript.endConditionLimit != 0) || oneTimer < 1)
            {
                canStartNextWave = false;
                startButton.SetActive(false);
                tipCanvas.SetActive(false);
                gameObject.GetComponent<WinCondition>().canWin = false;

                oneTimer = 0;
            }
        }

        // This runs outside the health check, so clicking the tip hides it even after a loss.
        // Passing true also finds the component when the child is inactive.
        if(tipCanvas.GetComponentInChildren<ClickToDisappear>(true).isGone == true)
        {
            tipCanvas.SetActive(false);
        }
    }
}
