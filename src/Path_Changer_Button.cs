/*
 * A paid, timed ability triggered by clicking this object. If it is ready and the shared Money
 * covers the static pathChangeCost, it charges the cost, shows ropeParent and hides
 * disappearingRopeParent. FixedUpdate then runs three phases: 30 seconds active, 60 seconds of
 * cooldown with the ropes hidden again, and an idle phase that marks the button ready and shows
 * the price when money allows. UIText shows each phase's countdown rounded to whole seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Path_Changer_Button : MonoBehaviour
{
    public static int pathChangeCost = 300;
    public bool isReady;
    public bool isActive;
    public GameObject ropeParent;
    [SerializeField]
    GameObject disappearingRopeParent;
    public Text UIText;
    public float activeTimer;
    public float cooldownTimer;
    // Start is called before the first frame update
    void Start()
    {
        isReady = true;
        isActive = false;
        activeTimer = 30;
        disableRopes();
        cooldownTimer = 0;
    }

    private void OnMouseDown()
    {
        // isReady is set back to true only in the idle phase, so clicks while the ability is
        // active or cooling down are refused.
        if (isReady && Player_UI.Money >= pathChangeCost)
        {
            Player_UI.Money -= pathChangeCost;
            isActive = true;
            enableRopes();
            isReady = false;
        } else if(!isReady || Player_UI.Money < pathChangeCost)
        { Debug.Log("Can't to that!"); }
    }

    public void enableRopes()
    {
        ropeParent.SetActive(true);
        disappearingRopeParent.SetActive(false);
    }
    public void disableRopes()
    {
        ropeParent.SetActive(false);
        disappearingRopeParent.SetActive(true);
    }

    private void FixedUpdate()
    {
        if(isActive == true)
        {
            if (activeTimer > 0)
            {
                // The cooldown is held at 60 on every active step, so the whole cooldown starts
                // only once the ropes switch off.
                cooldownTimer = 60;
                // Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so both countdowns
                // follow scaled game time and stop while timeScale is 0.
                activeTimer -= Time.deltaTime;
                UIText.text = "ACTIVE\n" + Math.Round(activeTimer, 0).ToString();
            } else if(activeTimer <= 0)
            {
                disableRopes();
                isActive = false;
            }
        } else if(isActive == false && cooldownTimer > 0)
        {
            // activeTimer is refilled during cooldown so the next activation again lasts 30
            // seconds.
            activeTimer = 30;
            cooldownTimer -= Time.deltaTime;
            UIText.text = "ON\nCOOLDOWN\n" + Math.Round(cooldownTimer, 0).ToString();
        } else if(isActive == false && cooldownTimer <= 0)
        {
            if(Player_UI.Money >= pathChangeCost)
            {
                isReady = true;
                UIText.text = "ACTIVATE\nROPES\nCOST: $" + pathChangeCost;
            } else if(Player_UI.Money < pathChangeCost)
            {
                UIText.text = "NEED\nMORE\nMONEY!\n($" + pathChangeCost + ")";
            }
            
        }
    }
}
