/*
 * Runs a paid trap as a click-driven cycle. A click while ready and with enough money spends the
 * cost and switches the electric object on for 15 seconds. A 30-second cooldown then runs before
 * the trap can be bought again. A label shows the phase and the remaining rounded seconds each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Electric_Trap : MonoBehaviour
{
    private bool isReady;
    private bool isActive;
    public GameObject electricObject;

    public Text UIText;

    /// <summary>
    /// Static, so every trap shares one price.
    /// </summary>
    public static int trapCost = 300;

    public float activeTimer;
    public float cooldownTimer;
    

    // Start is called before the first frame update
    void Start()
    {
        isReady = true;
        isActive = false;
        activeTimer = 15f;
        disableTrap();
        cooldownTimer = 0f;
    }

    public void disableTrap()
    {
        electricObject.SetActive(false);
    }

    public void enableTrap()
    {
        electricObject.SetActive(true);
    }

    private void OnMouseDown()
    {
        if(isReady && Player_UI.Money >= trapCost)
        {
            Player_UI.Money -= trapCost;
            isActive = true;
            enableTrap();
            isReady = false;
        }
        else if(!isReady || (Player_UI.Money < trapCost))
        {
            Debug.Log("Can't do that!");
        }

    }

    // Update is called once per frame
    void Update()
    {
        if(isActive)
        {
            if(activeTimer > 0)
            {
                // Held at 30 for the whole active phase, so the cooldown always starts full when
                // the trap switches off.
                cooldownTimer = 30;
                activeTimer -= Time.deltaTime;
                UIText.text = "ACTIVE\n" + Mathf.Round(activeTimer);
            }
            else if(activeTimer <= 0)
            {
                disableTrap();
                isActive = false;
            }
        }

        else if(!isActive)
        {
            if(cooldownTimer > 0)
            {
                // Refilled here so the next activation lasts 15 seconds again.
                activeTimer = 15;
                cooldownTimer -= Time.deltaTime;
                UIText.text = "ON\nCOOLDOWN\n" + Mathf.Round(cooldownTimer);
            }
            else if(cooldownTimer <= 0)
            {
                // Readiness needs enough money at this moment. OnMouseDown checks money again,
                // since it can fall after isReady is set.
                if(Player_UI.Money >= trapCost)
                {
                    isReady = true;
                    UIText.text = "ACTIVATE\nTRAP\nCOST: $" + trapCost;
                }
                else if(Player_UI.Money < trapCost)
                {
                    UIText.text = "NEED\nMORE\nMONEY!\n($" + trapCost + ")";
                }
            }
        }

        
    }
}
