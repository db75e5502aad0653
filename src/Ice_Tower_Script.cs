/*
 * Pulses a freeze area when a balloon is in the tower's trigger. The area stays on for freezeTimer
 * seconds, then off for cooldownTimer seconds before a balloon can set it off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ice_Tower_Script : MonoBehaviour
{
    public GameObject freezeRadius;
    [SerializeField] private float freezeTimer;
    [SerializeField] private float cooldownTimer;
    [SerializeField] private bool canFreeze;

    private void Start()
    {
        // Start overwrites the Inspector values: the area stays on for 0.5 s, followed by 3 s of
        // cooldown.
        canFreeze = true;
        freezeTimer = 0.5f;
        cooldownTimer = 3f;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Bloon" && canFreeze)
        {
            turnTriggerOn();
        }
    }

    public void turnTriggerOn()
    {
        freezeRadius.gameObject.SetActive(true);
        StartCoroutine(activeFreezeTimer());
    }

    private IEnumerator activeFreezeTimer()
    {
        yield return new WaitForSeconds(freezeTimer);
        canFreeze = false;
        turnTriggerOff();
    }

    public void turnTriggerOff()
    {
        freezeRadius.gameObject.SetActive(false);
        StartCoroutine(CooldownTimer());
    }

    private IEnumerator CooldownTimer()
    {
        yield return new WaitForSeconds(cooldownTimer);
        canFreeze = true;
    }
}
