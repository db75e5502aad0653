/*
 * Sets the mixer's exposed MasterVol parameter from a linear slider value converted to decibels.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class Audio_Manager : MonoBehaviour
{

    public AudioMixer masterMixer;

    void Start()
    {
        
    }

    public void setAudioLevel (float sliderVal)
    {
        // A slider value of 1 gives 0 dB and 0.1 gives -20 dB.
        masterMixer.SetFloat("MasterVol", Mathf.Log10(sliderVal)*20);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
