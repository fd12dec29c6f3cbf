/*
 * Warning dialog that either closes or passes control to the coin-purchase panel through
 * PanelManager.
 */
using UnityEngine;

public class MoneyWarnPanel : MonoBehaviour
{
    void Close()
    {
        gameObject.SetActiveRecursively(false);
    }

    void GetCrystal()
    {
        gameObject.SetActiveRecursively(false);
        PanelManager.me.ShowBuyCoinPanel();
    }
}
