using UnityEngine;

/// <summary>
/// Holds data for individual towers
/// </summary>
[System.Serializable]
public class TowerPrices
{
    /// <summary>
    /// The tower prefab to spawn when this tower is selected
    /// </summary>
    public GameObject prefab;

    /// <summary>
    /// The cost to buy this tower
    /// </summary>
    public int cost;

    /// <summary>
    /// Get the ammount that will be recieved when the tower is sold
    /// </summary>
    /// <returns>the amount that will be recieved when the tower is sold</returns>
    public int GetSellAmount()
    {
        // Integer division rounds down, so a cost of 25 sells for 12. Cancelling a drag in
        // UI_Object_DnD refunds the full cost instead.
        return cost / 2;
    }
}
