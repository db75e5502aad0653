/*
 * Switches between three cameras with the arrow keys and unlocks the two extra views by wave.
 * selectedCamera values 1, 2 and 3 stand for basicCamera, expansionCamera1 and expansionCamera2.
 * Up steps 1→2→3→1 and Down steps 1→3→2→1. A step onto camera 2 needs expansion1IsActive and a
 * step onto camera 3 needs expansion2IsActive; if the flag is not set, only a log line is written.
 * Those flags are set when WaveLevelsV2.curWave equals 25.5 or 50.5, which also moves doomBlock.
 * Keys 0 and 9 set curWave to those values directly.
 */
using UnityEngine;

public class LevelExpansionFunctions : MonoBehaviour
{
    //---Variable Inits---\\

    //---Reference Variables---\\

    public GameObject waveLevelHolder;
    private WaveLevelsV2 waveLevels;

    //Reference Variables for Camera
    public GameObject basicCamera;
    public GameObject expansionCamera1;
    public GameObject expansionCamera2;

    public GameObject doomBlock;

    //Booleans that determine when player is ready to move around the map!
    private bool expansion1IsActive;
    private bool expansion2IsActive;

    [SerializeField]
    private int selectedCamera;


    // Start is called before the first frame update
    void Start()
    {
        //grab wave control script!
        waveLevels = waveLevelHolder.GetComponent<WaveLevelsV2>();
    }

    // Update is called once per frame
    void Update()
    {
        //Up Arrow Camera Controls
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (selectedCamera == 1)
            {
                if (expansion1IsActive)
                {
                    basicCamera.SetActive(false);
                    expansionCamera1.SetActive(true);
                    // Only the camera being left and the one entered are toggled, so the third
                    // camera must already be inactive for a single view to show.
                    selectedCamera = 2;
                }

                else
                {
                    Debug.Log("Beat Level 25 First!");
                }
            }

            else if(selectedCamera == 2)
            {
                if(expansion2IsActive)
                {
                    expansionCamera1.SetActive(false);
                    expansionCamera2.SetActive(true);
                    selectedCamera = 3;
                }

                else
                {
                    Debug.Log("Beat Level 50 First!");
                }
            }

            else if(selectedCamera == 3)
            {
                expansionCamera2.SetActive(false);
                basicCamera.SetActive(true);
                selectedCamera = 1;
            }
        }

        //Down Arrow Camera Controls
        else if(Input.GetKeyDown(KeyCode.DownArrow))
        {
            if(selectedCamera == 1)
            {
                if(expansion2IsActive)
                {
                // Down from the basic view jumps straight to the second expansion, so it checks
                // expansion2IsActive, not expansion1IsActive.
                selectedCamera = 3;

                basicCamera.SetActive(false);
                expansionCamera2.SetActive(true);
                }

                else
                {
                    Debug.Log("Beat Level 50 First!");
                }
            }
            else if (selectedCamera == 2)
            {
                expansionCamera1.SetActive(false);
                basicCamera.SetActive(true);

                selectedCamera = 1;
            }
            else if (selectedCamera == 3)
            {
               

                if (expansion1IsActive)
                {
                    expansionCamera2.SetActive(false);
                    expansionCamera1.SetActive(true);
                    selectedCamera = 2;
                }

                else
                {
                    Debug.Log("Beat Level 25 First!");
                }
            }
        }

        else if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            // Setting the wave here makes the check below unlock the first expansion in this same
            // frame.
            waveLevels.curWave = 25.5f;
        }

        else if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            waveLevels.curWave = 50.5f;
        }

        // This is an exact float comparison, which works because 25.5 and 50.5 are stored exactly.
        // It matches only on frames where curWave holds that exact value, but the flag it sets
        // stays true afterwards.
        if (waveLevels.curWave == 25.5f)
        {
            // doomBlock is moved to a fixed world position, and it is set again on every frame
            // that curWave stays at 25.5.
            doomBlock.transform.position = new Vector3(3.5f, 0.75f, -29);
            expansion1IsActive = true;
        }

        else if(waveLevels.curWave == 50.5f)
        {
            doomBlock.transform.position = new Vector3(-7.5f, 0.75f, -38.5f);
            expansion2IsActive = true;
        }
    }
}
