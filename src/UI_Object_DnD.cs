using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A drag preview of a bought tower. It follows the mouse and raycasts forward for a "PlaceTower"
/// surface. It then either spawns the real tower or refunds the price on cancel.
/// </summary>
public class UI_Object_DnD : MonoBehaviour
{
    //---Variable Initialization---\\

    //Mouse Position initialize
    private Vector3 mousePos;
    private Rigidbody rBody;
    public GameObject towerDefault;
    public GameObject cancelText;

    public Player_UI UIScript;
    public Player_Pause pauseScript;

    public bool canPlace;

    //Set by Update when "C" goes down, and handled by the next FixedUpdate
    private bool cancelPressed;

    //---Reference Variables---\\

    //Keyword that determines what type of tower is on hand
    [SerializeField]
    private string towerType;

    /// <summary>
    /// The lookups run in Awake so they are set before Start uses them. The scene needs an object
    /// named "VALDAVIO Canvas" with Player_Pause and one tagged "PrimUI" with Player_UI.
    /// </summary>
    void Awake()
    {//!!!!!LOAD IN REFERENCE VARIABLES FIRST!!!!!\\

        //Give me my rigidbody component so I can move my burrito
        rBody = this.gameObject.GetComponent<Rigidbody>();

        cancelText = GameObject.Find("VALDAVIO Canvas").GetComponent<Player_Pause>().cancelText;

        // Grabs the Player_UI's script from the PrimUI object! :)
        UIScript = GameObject.FindWithTag("PrimUI").gameObject.GetComponent<Player_UI>();

        pauseScript = GameObject.Find("VALDAVIO Canvas").gameObject.GetComponent<Player_Pause>();

    }

    // Start is called before the first frame update
    void Start()
    {
        //Boolean Shenanigans
        UIScript.prefExists = true;
        // Stays unplaceable until a FixedUpdate raycast hits a "PlaceTower" collider. mousePos is
        // still zero here, so the preview starts at the world origin.
        canPlace = false;

        //Set the position to mouse pos and accomplish dnd.
        rBody.position = new Vector3(mousePos.x, mousePos.y, mousePos.z);

        cancelText.SetActive(true);
    }

    /// <summary>
    /// Both press and release try to place, so either a click or letting go after a drag drops the
    /// tower.
    /// </summary>
    private void OnMouseDown()
    {
        if (canPlace == true && UIScript.currTowers < UIScript.maxTowers)
        {
            placeTower();
        }

        else if (canPlace == false)
        {
            Debug.Log("You can't put that thing right there!");
        }

        else if (canPlace == true && UIScript.currTowers >= UIScript.maxTowers)
        {
            // At the cap, only the limit message shows and the preview stays in hand.
            StartCoroutine(UIScript.displayLimitText());
        }
    }

    private void OnMouseUp()
    {
        if(canPlace == true && UIScript.currTowers < UIScript.maxTowers)
        {
            placeTower();
        }

        else if (canPlace == false)
        {
            Debug.Log("You can't put that thing right there!");
        }

        else if(canPlace == true && UIScript.currTowers >= UIScript.maxTowers)
        {
            StartCoroutine(UIScript.displayLimitText());
        }
    }

    /// <summary>
    /// Counts the tower first so the limit label shows the new total. Then spawns towerDefault at
    /// the cursor's x and z with y forced to 0, and removes the preview.
    /// </summary>
    private void placeTower()
    {//Increase tower total by 1
        UIScript.currTowers++;
        //Update the text to a new # from within the Player_UI script
        UIScript.updateTowerLimitText();
        //Turn off the cancel text
        cancelText.SetActive(false);
        //Spawn the corresponding tower prefab
        Instantiate(towerDefault, new Vector3(mousePos.x, 0, mousePos.z), Quaternion.identity);

        //Destroy this DnD UI object
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Read here, since a frame may run no physics step. As before, a press while paused (time
        // scale 0, no physics steps) does nothing.
        if (Input.GetKeyDown(KeyCode.C) && Time.timeScale != 0)
        {
            cancelPressed = true;
        }
    }

    // FixedUpdate is called once per physics step: none, one or several in a frame
    void FixedUpdate()
    {//---RAYCAST STUFF---\\

        //Will give the ray a unique "shield"
        Ray theRay;
        // The ray runs 25 units along the preview's forward axis.
        theRay = new Ray();

        //Start the ray out at cube position
        theRay.origin = this.gameObject.transform.position;

        //The ray's headed towards the cube's forward location
        theRay.direction = this.gameObject.transform.forward;

        //Draws a line for the ray to track
        Debug.DrawLine(theRay.origin, theRay.origin + theRay.direction * 25, Color.blue);

        //WHAT DOES THE RAYCAST HIT? ABSOLUTELY NOTHING? CAN TOWER BE PLACED THERE? ***** K REALLY DUDE???
        RaycastHit hitCheck;
        // Only the nearest hit counts, so any other collider in front of the surface blocks
        // placement.
        if (Physics.Raycast(theRay, out hitCheck, 25))
        {
            if (hitCheck.collider.tag == "PlaceTower")
            {
                canPlace = true;
            }
            else
            {
                canPlace = false;
            }
        }

        else if (!Physics.Raycast(theRay, out hitCheck, 25))
        {
            canPlace = false;
        }

        //If they press "C'... or if they do not have a tower equipped... :
        if (cancelPressed || !UIScript.prefExists)
        {
            // Cancelling happens on C, or when Player_UI clears prefExists. Both paths hide the
            // limit and can't-place messages. Destroy waits for the frame's end, so each refund
            // also switches this script off: later physics steps of the frame refund nothing.
            cancelPressed = false;
            UIScript.tooManyTowersText.SetActive(false);
            pauseScript.cantPlaceText.SetActive(false);

            //Depending on which object is equipped... They get a refund to their balance and their tower goes away.
            if (towerType == "Dart")
            {
                // Refunds the full cost, not GetSellAmount's half. towerType must match one of
                // these strings exactly, or no refund is made and the preview stays.
                Player_UI.Money += UIScript.dartTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Tack")
            {
                Player_UI.Money += UIScript.tackTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Bomb")
            {
                Player_UI.Money += UIScript.bombTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Ice")
            {
                Player_UI.Money += UIScript.iceTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Glue")
            {
                Player_UI.Money += UIScript.glueTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Gunner")
            {
                Player_UI.Money += UIScript.gunnerTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Arrow")
            {
                Player_UI.Money += UIScript.ArrowTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Fire")
            {
                Player_UI.Money += UIScript.FiretowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }

            if (towerType == "Multi")
            {
                // "Multi" refunds the HydroTowerPrice entry.
                Player_UI.Money += UIScript.HydroTowerPrice.cost;
                cancelText.SetActive(false);
                Destroy(this.gameObject);
                enabled = false;
            }
        }

        //Get the mouse position in the world... Then UPDATE the rigidbody position so the object follows it.
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Uses Camera.main, so an enabled camera tagged MainCamera must exist after any camera
        // switch.
        rBody.position = new Vector3(mousePos.x, mousePos.y, mousePos.z);
    }
}
