/*
 * Shop row for one upgrade with five levels. The price of the next level is UpgradeItem.levelCost
 * indexed by the current level. Buying deducts that price, raises the level, plays a sound and
 * redraws the row. UpdateState hides the buy controls at level 5 and turns on one jindu marker per
 * level gained.
 */
using UnityEngine;

public class UpgradeItemData : MonoBehaviour
{
    public UpgradeItem item;
    public GameObject[] jindu;
    public GameObject buyButtonObj;
    public GameObject icon;
    public UILabel priceLabel;
    AudioSource upgradeSound;
    /// <summary>
    /// One fraction for each level from 0 to 5, in steps of 0.2.
    /// </summary>
    public static float[] sliderValue = new float[] {0, 0.2f, 0.4f, 0.6f, 0.8f, 1f};

    void Awake()
    {
        upgradeSound = GameObject.Find("Music/UI_buy").GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        UpdateState();
    }

    void OnBuy()
    {
        // The cost is read before the level rises, so buying at level 2 charges levelCost[2].
        if (PersistValues.self.CryStal >= UpgradeItem.levelCost[item.Level])
        {
            PersistValues.self.CryStal -= UpgradeItem.levelCost[item.Level];
            item.Level += 1;
            upgradeSound.Play();
            UpdateState();
        }
        else
        {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }
    }

    void UpdateState()
    {
        if (item.Level == 5)
        {
            buyButtonObj.SetActiveRecursively(false);
            icon.SetActiveRecursively(false);
            priceLabel.gameObject.SetActiveRecursively(false);
        }
        else
        {
            priceLabel.text = " : " + UpgradeItem.levelCost[item.Level];
        }

        for (int i = 0; i < jindu.Length; ++i)
        {
            // At level 3, markers 0 to 2 are on and the rest are off.
            if (i < item.Level)
            {
                jindu[i].SetActive(true);
            }
            else
            {
                jindu[i].SetActive(false);
            }
        }
    }
}
