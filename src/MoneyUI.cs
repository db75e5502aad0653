using UnityEngine;
using UnityEngine.UI;
public class MoneyUI : MonoBehaviour
{
    public Text moneyText;

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame so the label follows Money, whichever script changes it.
        moneyText.text = "Money: " + Player_UI.Money;
    }
}
