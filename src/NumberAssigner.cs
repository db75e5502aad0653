/*
 * Numbers each NumberTracker object entering this trigger in arrival order, incrementing first, so
 * from zero the first gets 1.
 */
using UnityEngine;

public class NumberAssigner : MonoBehaviour
{
    [SerializeField]
    int firstComeFirstServer;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<NumberTracker>())
        {
            firstComeFirstServer++;
            other.GetComponent<NumberTracker>().assignedNumber = firstComeFirstServer;
            Debug.Log("Hi my number is " + other.GetComponent<NumberTracker>().assignedNumber);
        }
    }
}
