/*
 * Tracks the player's lives and ends the game at zero or below. A trigger entry by any NavAgent
 * object destroys it; while lives remain, its damage is subtracted, the wave's count rises and the
 * lives text flickers. Update redraws the lives text and, every frame lives are gone, shows the
 * end buttons, lose text and bloonDoomBox.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoseCondition : MonoBehaviour
{
    public int playerHealth;
    private int maxPlayerHealth;
    EndofWaveCondition endOfWaveCondition;
    [SerializeField]
    GameObject endCondition;
    [SerializeField]
    Text loseText;
    [SerializeField]
    Text livesText;
    [SerializeField]
    GameObject bloonDoomBox;
    bool flickerTheText;
    int flickerCoolDown = 400;

    // Start is called before the first frame update
    void Start()
    {
        endOfWaveCondition = endCondition.GetComponent<EndofWaveCondition>();
        // The Inspector's starting health becomes the maximum used by the flicker check.
        maxPlayerHealth = playerHealth;
        Debug.Log("The current Max Player Health is " +  maxPlayerHealth);
    }

    // Update is called once per frame
    void Update()
    {
        livesText.text = "Lives: " + playerHealth;
        if(playerHealth <= 0)
        {
            endCondition.GetComponent<winNLoseButtonsSwitch>().switchThemOn();
            loseText.text = "Game Over!";
            bloonDoomBox.SetActive(true);
        }

        if(flickerTheText)
        {
            // The cooldown counts frames, not seconds: about 200 frames red, then about 200 white,
            // so the flicker speed follows the frame rate.
            flickerCoolDown--;
            if(flickerCoolDown <= 200)
            {
                livesText.color = Color.white;
                if(flickerCoolDown <= 0)
                {
                    // Integer division: with a maximum of 100, 25 / 100 is 0 and any health above
                    // zero stops the flicker; with a maximum of 20 the result is 1, so health 1
                    // keeps it cycling.
                    if(playerHealth > 25 / maxPlayerHealth)
                    {
                        flickerTheText = false;
                        flickerCoolDown = 400;
                    }
                    else
                    {
                        flickerCoolDown = 400;
                    }
                }
            }
            else if (flickerCoolDown >= 201)
            {
                livesText.color = Color.red;
            }
        }


    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.GetComponent<NavAgent>())
        {
            Destroy(other.gameObject);
            // Escapes after lives reach zero are still destroyed but neither cost health nor add
            // to the wave count.
            if(playerHealth > 0)
            {
                flickerTheText = true;
                // The wave's defeated-or-escaped count counts balloons, so an escape adds one.
                playerHealth -= other.GetComponent<PlayerHealthRemover>().damageAssigner[other.GetComponent<PlayerHealthRemover>().selectedDamage];
                endOfWaveCondition.defOrEscNmes++;
            }
        }
    }
}
