/*
 * Shows three lines of tips between waves. Each frame it reads curWave from WaveLevelsV2. When the
 * value is one of the half steps from 0.5 to 20.5, it writes the matching entry of three string
 * arrays into three Text fields. Any other value leaves the texts as they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsText : MonoBehaviour
{
    //---Variable Initialization---\\

    //---Reference Variables---\\

    [SerializeField]
    private GameObject waveLevelObject;
  
    /// <summary>
    /// This is cached in Start, which must run before the first Update reads curWave.
    /// </summary>
    private WaveLevelsV2 waveLevels;

    [SerializeField]
    private Text textToChange;
    [SerializeField]
    private Text textToChange2;
    /// <summary>
    /// The fields pair with the arrays in order: textToChange shows tipsText, textToChange2 shows
    /// tipsText2 and textToChange3 shows tipsText3.
    /// </summary>
    [SerializeField]
    private Text textToChange3;

    /// <summary>
    /// All three arrays are read with the same index, so their entries must line up. Each needs at
    /// least 21 entries (indices 0 to 20); otherwise a matching wave throws
    /// IndexOutOfRangeException.
    /// </summary>
    [SerializeField]
    private string[] tipsText;
    [SerializeField]
    private string[] tipsText2;
    [SerializeField]
    private string[] tipsText3;

    // Start is called before the first frame update
    void Start()
    {
        waveLevels = waveLevelObject.GetComponent<WaveLevelsV2>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only exact half values match. A whole-number curWave such as 3 matches no branch, so the
        // tips from the last half step stay on screen.
        if(waveLevels.curWave == 0.5)
        {
            // The index is curWave plus 0.5: at 0.5 entry 1 is shown, at 1.5 entry 2, and so on.
            textToChange.text = tipsText[1];
            textToChange2.text = tipsText2[1];
            textToChange3.text = tipsText3[1];
        }

        else if(waveLevels.curWave == 1.5)
        {
            textToChange.text = tipsText[2];
            textToChange2.text = tipsText2[2];
            textToChange3.text = tipsText3[2];
        }

        else if (waveLevels.curWave == 2.5)
        {
            // The texts are rewritten on every frame the value matches, not only when it changes,
            // so anything else that edits these Text fields is overwritten while curWave stays
            // put.
            textToChange.text = tipsText[3];
            textToChange2.text = tipsText2[3];
            textToChange3.text = tipsText3[3];
        }

        else if (waveLevels.curWave == 3.5)
        {
            textToChange.text = tipsText[4];
            textToChange2.text = tipsText2[4];
            textToChange3.text = tipsText3[4];
        }

        else if (waveLevels.curWave == 4.5)
        {
            textToChange.text = tipsText[5];
            textToChange2.text = tipsText2[5];
            textToChange3.text = tipsText3[5];
        }

        else if (waveLevels.curWave == 5.5)
        {
            textToChange.text = tipsText[6];
            textToChange2.text = tipsText2[6];
            textToChange3.text = tipsText3[6];
        }

        else if (waveLevels.curWave == 6.5)
        {
            textToChange.text = tipsText[7];
            textToChange2.text = tipsText2[7];
            textToChange3.text = tipsText3[7];
        }

        else if (waveLevels.curWave == 7.5)
        {
            textToChange.text = tipsText[8];
            textToChange2.text = tipsText2[8];
            textToChange3.text = tipsText3[8];
        }

        else if (waveLevels.curWave == 8.5)
        {
            textToChange.text = tipsText[9];
            textToChange2.text = tipsText2[9];
            textToChange3.text = tipsText3[9];
        }

        else if (waveLevels.curWave == 9.5)
        {
            // At 9.5 the index reaches 10. The same +1 rule continues unchanged through the
            // branches below.
            textToChange.text = tipsText[10];
            textToChange2.text = tipsText2[10];
            textToChange3.text = tipsText3[10];
        }

        else if (waveLevels.curWave == 10.5)
        {
            textToChange.text = tipsText[11];
            textToChange2.text = tipsText2[11];
            textToChange3.text = tipsText3[11];
        }

        else if (waveLevels.curWave == 11.5)
        {
            textToChange.text = tipsText[12];
            textToChange2.text = tipsText2[12];
            textToChange3.text = tipsText3[12];
        }

        else if (waveLevels.curWave == 12.5)
        {
            textToChange.text = tipsText[13];
            textToChange2.text = tipsText2[13];
            textToChange3.text = tipsText3[13];
        }

        else if (waveLevels.curWave == 13.5)
        {
            textToChange.text = tipsText[14];
            textToChange2.text = tipsText2[14];
            textToChange3.text = tipsText3[14];
        }

        else if (waveLevels.curWave == 14.5)
        {
            textToChange.text = tipsText[15];
            textToChange2.text = tipsText2[15];
            textToChange3.text = tipsText3[15];
        }

        else if (waveLevels.curWave == 15.5)
        {
            textToChange.text = tipsText[16];
            textToChange2.text = tipsText2[16];
            textToChange3.text = tipsText3[16];
        }

        else if (waveLevels.curWave == 16.5)
        {
            textToChange.text = tipsText[17];
            textToChange2.text = tipsText2[17];
            textToChange3.text = tipsText3[17];
        }

        else if (waveLevels.curWave == 17.5)
        {
            textToChange.text = tipsText[18];
            textToChange2.text = tipsText2[18];
            textToChange3.text = tipsText3[18];
        }

        else if (waveLevels.curWave == 18.5)
        {
            textToChange.text = tipsText[19];
            textToChange2.text = tipsText2[19];
            textToChange3.text = tipsText3[19];
        }

        else if (waveLevels.curWave == 19.5)
        {
            // At 19.5 the code reads index 20, the highest index used, which is why each array
            // needs 21 entries.
            textToChange.text = tipsText[20];
            textToChange2.text = tipsText2[20];
            textToChange3.text = tipsText3[20];
        }

        else if (waveLevels.curWave == 20.5)
        {
            // The last step, 20.5, wraps to entry 0 instead of 21, so index 0 of each array holds
            // the tip for this step, not for wave 0.5.
            textToChange.text = tipsText[0];
            textToChange2.text = tipsText2[0];
            textToChange3.text = tipsText3[0];
        }
    }
}
