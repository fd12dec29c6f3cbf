/*
 * Pre-run option screen that shows how many of three consumable items the player owns. The player
 * can tick an item only when at least one is owned, and each tick is written into the player's run
 * attributes. The items are used up later, when PanelManager.ClickPlay takes one of each ticked
 * item.
 */
using UnityEngine;

public class ChoosePanel : MonoBehaviour
{
    public UILabel reviveLabel;
    public UILabel colorCrystalLabel;
    public UILabel doubleCrystalLabel;

    public Collider reviveCollider;
    public Collider colorCrystalCollider;
    public Collider doubleCrystalCollider;
    
    void OnEnable()
    {
        reviveLabel.text = "" + ConsumerItem.GetAmountById("20006");
        colorCrystalLabel.text = "" + ConsumerItem.GetAmountById("20007");
        doubleCrystalLabel.text = "" + ConsumerItem.GetAmountById("20008");

        // A count of 0 disables the collider, so that checkbox cannot be ticked.
        reviveCollider.enabled = ConsumerItem.GetAmountById("20006") > 0;
        colorCrystalCollider.enabled = ConsumerItem.GetAmountById("20007") > 0;
        doubleCrystalCollider.enabled = ConsumerItem.GetAmountById("20008") > 0;

        // Every visit starts with all three boxes unticked.
        reviveCollider.GetComponent<UICheckbox>().isChecked = false;
        colorCrystalCollider.GetComponent<UICheckbox>().isChecked = false;
        doubleCrystalCollider.GetComponent<UICheckbox>().isChecked = false;
    }

    void OnSelectRevive(bool _checked)
    {
        Player.self.attribute.Revivable = _checked;
    }

    void OnSelectColorCrystal(bool _checked)
    {
        Player.self.attribute.ColorCrystal = _checked;
    }

    void OnSelectDoubleCrystal(bool _checked)
    {
        // Doubling is stored as a multiplier: 2 when ticked and 1 otherwise. ClickPlay checks for
        // exactly 2.
        Player.self.attribute.Multiplier = _checked ? 2 : 1;
    }
}
