/*
 * Maps the bloonType codes 1 to 6 to damage values that double at each step, from 1 for red to 32
 * for black; Start fills the table, so it is empty before then.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlayerHealthRemover : MonoBehaviour
{
    public int selectedDamage;
    
    public Dictionary<int, int> damageAssigner = new Dictionary<int, int>();

    void Start()
    {
        damageAssigner.Add(1, 1); // Red
        damageAssigner.Add(2, 2); // Blue
        damageAssigner.Add(3, 4); // Green
        damageAssigner.Add(4, 8); // Yellow
        damageAssigner.Add(5, 16); // Pink
        damageAssigner.Add(6, 32); // Black
    }

    void Update()
    {
        
    }
}
