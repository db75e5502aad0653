/*
 * Central build and economy controller. It holds the static Money balance that other scripts
 * share, the tower counter text, and a prefab plus a TowerPrices entry for each buildable. Most
 * create methods start a coroutine that waits 0.05 s, checks Money against that tower's cost, then
 * charges it and spawns the prefab at height 2 over the stored mousePos. The spike trap and laser
 * beam charge and spawn at once at fixed coordinates. Start has to run before any purchase, since
 * it loads the opening balance and the tower limit.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Player_UI : MonoBehaviour
{
    
    
    public int popMoney;
    public GameObject dartTowerPrefab;
    public GameObject tackTowerPrefab;
    public GameObject iceTowerPrefab;
    public GameObject bombTowerPrefab;
    public GameObject superDartTowerPrefab;
    public GameObject glueTowerPrefab;
    public GameObject gunnerTowerPrefab;
    public GameObject ArrowTowerPrefab;
    public GameObject MissileTowerPrefab;
    public GameObject NinjaTowerPrefab;
    public GameObject SpikeTrapPrefab;
    public GameObject LaserBeamPrefab;
    public GameObject HydroTowerPrefab;
    public GameObject FireTowerPrefab;
    public GameObject tooManyTowersText;
    public float textDisTimer;
    public Text towerLimitText;

    /// <summary>
    /// These two values only feed the counter text here. Land_Purchase adds to maxTowers and calls
    /// updateTowerLimitText so the display follows the change.
    /// </summary>
    public int currTowers;
    public int maxTowers;
    
    /// <summary>
    /// Each price pairs with the prefab of the same tower. Its cost is read at build time rather
    /// than cached, so a change to cost between clicks applies to the next purchase.
    /// </summary>
    public TowerPrices dartTowerPrice;
    public TowerPrices tackTowerPrice;
    public TowerPrices iceTowerPrice;
    public TowerPrices bombTowerPrice;
    public TowerPrices superDartTowerPrice;
    public TowerPrices glueTowerPrice;
    public TowerPrices gunnerTowerPrice;
    public TowerPrices ArrowTowerPrice;
    public TowerPrices MissileTowerPrice;
    public TowerPrices NinjaTowerPrice;
    public TowerPrices SpikeTrapPrice;
    public TowerPrices LaserBeamPrice;
    public TowerPrices HydroTowerPrice;
    public TowerPrices FiretowerPrice;
    /// <summary>
    /// Every create method resets this to false, and Start also sets it to false.
    /// </summary>
    public bool prefExists;
    [SerializeField]
    public static int Money;
    /// <summary>
    /// This is copied into the static Money in Start, so the shared balance is reset to this amount
    /// whenever this component starts. Because Money is static, scripts reading it before then see
    /// whatever value it last held.
    /// </summary>
    public int startMoney;

    /// <summary>
    /// Supplies the x and z used by the tower build routines and the y used by the laser beam.
    /// </summary>
    private Vector3 mousePos;

    private void Start()
    {
        prefExists = false;
        Money = startMoney;
        currTowers = 0;

        // A maxTowers of zero or below from the Inspector is treated as unset. For example, 0
        // becomes 10, while 12 is kept.
        if(maxTowers <= 0)
        {
            maxTowers = 10;
        }
        // This runs after the limit is settled, so the first display reads, for example, "Towers
        // Built: 0/10".
        updateTowerLimitText();
        textDisTimer = 0;
        tooManyTowersText.SetActive(false);
    }
    public void updateTowerLimitText() {
        towerLimitText.text = "Towers Built: " + currTowers.ToString() + "/" + maxTowers.ToString();
    }

    

    /// <summary>
    /// A no-argument wrapper that lets the routine be started from outside, for example from a UI
    /// event. The other coroutine-based create methods follow the same pattern.
    /// </summary>
    public void createDartTower()
    {
        StartCoroutine(createDartTowerRoutine());
    }
    /// <summary>
    /// The balance is read after the 0.05 s wait, so two quick clicks each wait and are then
    /// checked in turn. With Money 250 and a cost of 200, the first builds and leaves 50, and the
    /// second logs "Not enough money". WaitForSeconds uses scaled time, so a build requested while
    /// paused waits until time resumes.
    /// </summary>
    public IEnumerator createDartTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);
        
        if(Player_UI.Money < dartTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            // This ends the coroutine with only a log message; nothing is charged or spawned.
            yield break;
        } else
        {
            Player_UI.Money -= dartTowerPrice.cost;
            // The tower is placed at a fixed height of 2, using only the x and z of mousePos. Its
            // rotation comes from this UI object's transform.
            Instantiate(dartTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
        
    }

    /// <summary>
    /// Uses the same delay, check, charge and spawn sequence as the dart tower, with the tack
    /// shooter's price and prefab.
    /// </summary>
    public void createTackShooter()
    {
        StartCoroutine(createTackShooterRoutine());
    }
    public IEnumerator createTackShooterRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < tackTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= tackTowerPrice.cost;
            Instantiate(tackTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }

    }
    public void createIceTower()
    {
        StartCoroutine(createIceTowerRoutine());
    }
    public IEnumerator createIceTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < iceTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= iceTowerPrice.cost;
            Instantiate(iceTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }

    }
    public void createBombTower()
    {
        StartCoroutine(createBombTowerRoutine());
    }
    public IEnumerator createBombTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < bombTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= bombTowerPrice.cost;
            Instantiate(bombTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }

    }
    public void createSuperDartTower()
    {
        StartCoroutine(createSuperDartTowerRoutine());
    }
    public IEnumerator createSuperDartTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < superDartTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= superDartTowerPrice.cost;
            Instantiate(superDartTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }

    }

    public void createGlueTower()
    {
        StartCoroutine(createGlueTowerRoutine());
    }

    public IEnumerator createGlueTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < glueTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= glueTowerPrice.cost;
            Instantiate(glueTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    public void createGunnerTower()
    {
        StartCoroutine(createGunnerTowerRoutine());
    }
    public IEnumerator createGunnerTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < gunnerTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= gunnerTowerPrice.cost;
            Instantiate(gunnerTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    public void createArrowTower()
    {
        StartCoroutine(createArrowTowerRoutine());
    }

    public IEnumerator createArrowTowerRoutine() {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < ArrowTowerPrice.cost) {
            Debug.Log("Not enough money");
            yield break;
        } else {
            Player_UI.Money -= ArrowTowerPrice.cost;
            Instantiate(ArrowTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    public void createMissleTower()
    {
        StartCoroutine(createMissileTowerRoutine());
    }

    public IEnumerator createMissileTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < MissileTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= MissileTowerPrice.cost;
            Instantiate(MissileTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    public void createNinjaTower()
    {
        StartCoroutine(createNinjaTowerRoutine());
    }

    public IEnumerator createNinjaTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < NinjaTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= NinjaTowerPrice.cost;
            Instantiate(NinjaTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    /// <summary>
    /// Unlike the coroutine-based methods, this charges and spawns in the same call with no delay.
    /// It always places the trap at (-3, -1, -1) rather than at mousePos, and clears prefExists
    /// only after a successful charge.
    /// </summary>
    public void createSpikeTrap()
        {
            if (Player_UI.Money < SpikeTrapPrice.cost) {
                Debug.Log("Not enough money");
                return;
            } else {
                Player_UI.Money -= SpikeTrapPrice.cost;
                prefExists = false;
                Instantiate(SpikeTrapPrefab, new Vector3(-3, -1, -1), transform.rotation);
                Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
            }
        }
    /// <summary>
    /// Also immediate. The beam is placed at x 2 and z 1, and only its height comes from
    /// mousePos.y.
    /// </summary>
    public void createLaserBeam() {
        if (Player_UI.Money < LaserBeamPrice.cost) {
            Debug.Log("Not enough money");
            return;
        } else {
            Player_UI.Money -= LaserBeamPrice.cost;
            prefExists = false;
            Instantiate(LaserBeamPrefab, new Vector3(2, mousePos.y, 1), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    /// <summary>
    /// Follows the dart tower sequence, with the hydro tower's price and prefab.
    /// </summary>
    public void createHydroTower()
    {
        StartCoroutine(createHydroTowerRoutine());
    }

    public IEnumerator createHydroTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < HydroTowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= HydroTowerPrice.cost;
            Instantiate(HydroTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    public void createFireTower()
    {
        StartCoroutine(createFireTowerRoutine());
    }

    public IEnumerator createFireTowerRoutine()
    {
        prefExists = false;
        yield return new WaitForSeconds(0.05f);

        if (Player_UI.Money < FiretowerPrice.cost)
        {
            Debug.Log("Not enough money");
            yield break;
        }
        else
        {
            Player_UI.Money -= FiretowerPrice.cost;
            Instantiate(FireTowerPrefab, new Vector3(mousePos.x, 2, mousePos.z), transform.rotation);
            Debug.Log("Tower Built.Money Left: " + Player_UI.Money);
        }
    }

    /// <summary>
    /// Shows the too-many-towers warning for 3 seconds of scaled time. Overlapping runs are not
    /// merged, so each run hides the text at its own 3-second mark.
    /// </summary>
    public IEnumerator displayLimitText()
    {
        tooManyTowersText.SetActive(true);
        yield return new WaitForSeconds(3);
        tooManyTowersText.SetActive(false);

    }

    void fixedUpdate()
    {

    }
}
