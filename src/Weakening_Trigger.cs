/*
 * A MonoBehaviour whose Start and Update are empty, so it adds no behaviour to its GameObject.
 */
using UnityEngine;

public class Weakening_Trigger : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
