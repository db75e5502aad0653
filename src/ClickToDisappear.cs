using UnityEngine;
using UnityEngine.UI;

public class ClickToDisappear : MonoBehaviour
{

    public bool isGone = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

   /// <summary>
   /// Only sets the flag. EndofWaveCondition hides the tip canvas when it sees it, and resets it
   /// when a wave ends.
   /// </summary>
   public void makeMeDisappear()
    {
        isGone = true;
    }

}
