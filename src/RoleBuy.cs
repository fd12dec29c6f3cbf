/*
 * Purchase panel for two unlockable characters, held at fixed indexes 0 and 1 of characterDatas.
 * Start writes their prices. Every frame, Update hides a character's button, price label and c
 * object once that character is unlocked, so a purchase shows on the next frame. BuyGirl and
 * BuyPink spend crystals and unlock the character when CanUnlock allows it; otherwise they open
 * the not-enough-money warning.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleBuy : MonoBehaviour
{
    public List<CharacterItem> characterDatas;
    public UILabel l1;
    public UILabel l2;
    public GameObject b1;
    public GameObject b2;
    public GameObject c1;
    public GameObject c2;

	// Use this for initialization
	void Start ()
    {
        l1.text = " : " + characterDatas[0].price;
        l2.text = " : " + characterDatas[1].price;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Checking every frame also keeps the panel in step with unlocks made elsewhere.
        if (characterDatas[1].Unlocked == 1)
        {
            b2.SetActiveRecursively(false);
            l2.gameObject.SetActiveRecursively(false);
            c2.SetActiveRecursively(false);
        }
        if (characterDatas[0].Unlocked == 1)
        {
            b1.SetActiveRecursively(false);
            l1.gameObject.SetActiveRecursively(false);
            c1.SetActiveRecursively(false);
        }
	}

    void BuyGirl()
    {
        if (characterDatas[0].CanUnlock)
        {
            // Crystals are only deducted in the branch where CanUnlock is true.
            PersistValues.self.CryStal -= characterDatas[0].price;
            CharacterItem.SetUnlockedById(characterDatas[0].id);
        }
        else
        {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }

        if (characterDatas[0].Unlocked == 1)
        {
            b1.SetActiveRecursively(false);
        }
    }

    void BuyPink()
    {
        if (characterDatas[1].CanUnlock)
        {
            PersistValues.self.CryStal -= characterDatas[1].price;
            CharacterItem.SetUnlockedById(characterDatas[1].id);
        }
        else
        {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }

        if (characterDatas[1].Unlocked == 1)
        {
            b2.SetActiveRecursively(false);
        }
    }
}
