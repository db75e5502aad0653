/*
 * Changes a trigger child depending on what enters this object's trigger. A collider tagged
 * "Weaken" shrinks child 0 to 0.66 of its start scale until it leaves. A Bloon_Health_Move marked
 * isFrozenbloon sets isFreezing until it leaves. FixedUpdate restores both if the tracked collider
 * is destroyed.
 */
using UnityEngine;

public class Trigger_Presets : MonoBehaviour
{
    public Transform triggerTrans;
    private Vector3 originalSize;

    private float weakenTriggerMod = 0.66f;

    private bool hasTrackedCollider;

    public bool isFreezing;
    private Collider trackedCollider;

    // Start is called before the first frame update
    void Start()
    {
        triggerTrans = this.gameObject.transform.GetChild(0);
        // originalSize is read once here, so every later shrink and restore is based on the scale
        // child 0 had at Start.
        originalSize = triggerTrans.transform.localScale;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Weaken")
        {
            hasTrackedCollider = true;
            trackedCollider = other;
            // The new scale is computed from originalSize, not from the current scale. For
            // example, (3,3,3) becomes (1.98,1.98,1.98), and a second Weaken entry gives the same
            // size again.
            triggerTrans.transform.localScale = new Vector3(originalSize.x * weakenTriggerMod, originalSize.y * weakenTriggerMod, originalSize.z * weakenTriggerMod);
        }
        else if (other.gameObject.GetComponent<Bloon_Health_Move>() && other.gameObject.GetComponent<Bloon_Health_Move>().isFrozenbloon)
        {
            hasTrackedCollider = true;
            trackedCollider = other;
            isFreezing = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Weaken")
        {
            triggerTrans.transform.localScale = originalSize;
        }
        else if (other.gameObject.GetComponent<Bloon_Health_Move>() && other.gameObject.GetComponent<Bloon_Health_Move>().isFrozenbloon)
        {
            isFreezing = false;
        }
    }

    private void FixedUpdate()
    {
        // A destroyed collider tests false in Unity, and destroying an object inside a trigger
        // sends no OnTriggerExit, so this check undoes the shrink or freeze instead.
        if (hasTrackedCollider && !trackedCollider)
        {
            triggerTrans.transform.localScale = originalSize;
            isFreezing = false;
        }
    }
}
