using UnityEngine;
//Sole purpose of this class is to keep track of a number
public class NumberTracker : MonoBehaviour
{
   /// <summary>
   /// Set from outside. This class never changes it.
   /// </summary>
   public int assignedNumber;
}
