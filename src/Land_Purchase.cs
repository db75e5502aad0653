/*
 * A buyable plot of land. Paying its cost from the shared Player_UI.Money raises the tower limit
 * on the Player_UI found on the object named Canvas, refreshes that counter text and removes the
 * plot. A click with enough money swaps the price label for a confirm label, moving the mouse off
 * swaps it back, and purchase() makes the actual charge. FixedUpdate shows the no-money label
 * whenever the balance is below the price.
 */
using UnityEngine;
using UnityEngine.UI;
using static Player_UI;

public class Land_Purchase : MonoBehaviour
{
    public TowerPrices landCost;
    public Text cost;
    public GameObject UIObject;
    public GameObject costText;
    public GameObject confirmText;
    public GameObject noMoneyText;
    public Player_UI uiScript;
    [SerializeField]
    int towerLimitIncreaseAmount;
    public AudioSource soundSource;
    public AudioClip soundClip;

    // Start is called before the first frame update
    void Start()
    {
        uiScript = GameObject.Find("Canvas").GetComponent<Player_UI>();
        swapToCost();
        cost.text = "$" + landCost.cost.ToString();
    }

    private void OnMouseDown()
    {
        if (Money >= this.landCost.cost)
        {
            swapToConfirm();
        }
    }
    private void OnMouseExit()
    {
        swapToCost();
    }

    public void swapToCost()
    {
        costText.gameObject.SetActive(true);
        confirmText.gameObject.SetActive(false);
    }

    public void swapToConfirm()
    {
        costText.gameObject.SetActive(false);
        confirmText.gameObject.SetActive(true);
    }

    public void purchase()
    {
        // Money is checked again because the balance can fall after the confirm label appears; in
        // that case the plot just goes back to showing its price.
        if (Money >= this.landCost.cost)
        {
            uiScript.maxTowers += towerLimitIncreaseAmount;
            uiScript.updateTowerLimitText();
            Money -= this.landCost.cost;
            Destroy(gameObject);
        } else { 
            swapToCost();
        }

    }

    private void FixedUpdate()
    {
        if(Money < landCost.cost)
        {
            noMoneyText.SetActive(true);
        } else
        {
            noMoneyText.SetActive(false);
        }
    }
   
}
