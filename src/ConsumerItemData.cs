/*
 * Shop row for one consumable item. It shows the price and the owned amount; buying spends
 * crystals for item.quantity more units, or opens the not-enough-money warning instead.
 */
using UnityEngine;

public class ConsumerItemData : MonoBehaviour
{
    public ConsumerItem item;
    public GameObject buyButtonObj;
    public UILabel priceLabel;
    public UILabel amountLabel;

    void OnEnable()
    {
        UpdateState();
    }

    void OnBuy()
    {
        // A balance equal to the price is enough, and it leaves 0 crystals.
        if (PersistValues.self.CryStal >= item.price)
        {
            PersistValues.self.CryStal -= item.price;
            item.Amount += item.quantity;
            UpdateState();
        }
        else
        {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }
    }

    void UpdateState()
    {
        priceLabel.text = "" + item.price;
        amountLabel.text = "" + item.Amount;
    }
}
