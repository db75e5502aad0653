/*
 * Holds no code; the balloon scripts count contact with any object carrying this component as a
 * hit.
 */
using UnityEngine;

public class DamageVolume : MonoBehaviour
{
    
}
