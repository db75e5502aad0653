/*
 * Empty marker component; flicker balloons check for it on trigger contact to become clear and
 * unhittable.
 */
using UnityEngine;

public class FlickerTrigger : MonoBehaviour
{

}
