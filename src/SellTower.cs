using UnityEngine;

public class SellTower : MonoBehaviour
{
    public TowerPrices towerPrices;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SellTurret()
    {
        // The credit comes from GetSellAmount. Destroy takes effect at the end of the frame, so
        // the line after it still runs.
        Player_UI.Money += towerPrices.GetSellAmount();
        Destroy(gameObject);
        this.towerPrices = null;
    }
}
