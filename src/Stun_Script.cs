/*
 * Runs a clickable stun ability. A click while it is ready turns on the objects under children 1
 * and 2 for half a second and starts a cooldown shown on a Text under child 3. When the cooldown
 * runs out, the text reads ready, the timer refills to 30 and clicks are accepted again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stun_Script : MonoBehaviour
{

    private Transform radius;
    private Transform radiusShow;

    public Transform timerTextObject;
    private float activeTimer;

    public bool hasBeenClicked;

    public float cooldownTimer;

    // Start is called before the first frame update
    void Start()
    {
        // Child order matters: indices 1 and 2 must be the two radius objects, and child 0 of
        // child 3 must carry the Text.
        radius = gameObject.transform.GetChild(1);
        radiusShow = gameObject.transform.GetChild(2);

        timerTextObject = gameObject.transform.GetChild(3).GetChild(0);

        activeTimer = 0;

        hasBeenClicked = false;
    }

    private void OnMouseDown()
    {
        if(hasBeenClicked == false)
        {
            Debug.LogError("WORKS");
            activeTimer = 0.5f;
            hasBeenClicked = true;
        }
    }


    public void updateTimer()
    {
        timerTextObject.GetComponent<Text>().text = "COOL\nDOWN\n" + Mathf.Round(cooldownTimer).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (activeTimer > 0)
        {
            radius.gameObject.SetActive(true);
            radiusShow.gameObject.SetActive(true);

            
            // At 60 fps, 0.5 drops by about 0.0167 per frame, so the radius stays on for about 30
            // frames.
            activeTimer -= Time.deltaTime;
        }

        if (activeTimer <= 0)
        {
            activeTimer = 0;

            radius.gameObject.SetActive(false);
            radiusShow.gameObject.SetActive(false);
        }


        // This is checked before the countdown, so any cooldownTimer at or below zero, including
        // its starting Inspector value, restores the ready state and refills the timer to 30.
        if (cooldownTimer <= 0)
        {
            hasBeenClicked = false;

            timerTextObject.GetComponent <Text> ().text = "STUN \n READY";
            cooldownTimer = 30;
        }
        else if (hasBeenClicked == true)
        {
            
            // The timer only counts down after a click and uses scaled time. For example, 30 lasts
            // 30 game seconds, or about 15 real seconds at a timeScale of 2.
            cooldownTimer -= Time.deltaTime;

            updateTimer();
        }

    }
}
