/*
 * Spins the object on its local up axis, 40 degrees per second.
 */
using UnityEngine;

public class Lighthouse : MonoBehaviour
{
    Transform tr;
    void Awake() {
        tr = transform;
    }
    void LateUpdate(){
        tr.Rotate(Vector3.up, Time.deltaTime*40);
    }
}
