/*
 * Runs a one-at-a-time character browser: curIdx picks which entry of characters and dd is shown,
 * Left and Right step it within bounds and toggle the arrow objects at either end, and Update
 * refreshes the buy or play controls from the matching characterDatas entry every frame. OnBuy
 * spends crystals to unlock the current character, and ClickPlay applies it to the player. All
 * three lists are read with the same curIdx, so they must stay aligned and at least as long as
 * characters.
 */
using UnityEngine;
using System.Collections.Generic;


public class CharacterPanel : MonoBehaviour
{

    public List<GameObject> characters;
    public List<CharacterItem> characterDatas;
    public GameObject[] dd;
    public GameObject icon;
    public GameObject preObj, nextObj, runObj;
    public UILabel priceLabel, nameLabel;
    public GameObject buyObj;

    public GameObject panel;

    int curIdx;

    // Use this for initialization
    void OnEnable()
    {
        // Setting 0 and then calling Left clamps back to 0, which hides the back arrow, shows the
        // next arrow and shows only the first character.
        curIdx = 0;
        Left();
    }

    // Update is called once per frame
    void Update()
    {
        if (characterDatas[curIdx].Unlocked == 1)
        {
            buyObj.SetActiveRecursively(false);
            priceLabel.text = " ";
            icon.SetActive(false);
            runObj.SetActiveRecursively(true);
            nameLabel.text = "" + characterDatas[curIdx].name;
        }
        else
        {
            icon.SetActive(true);
            buyObj.SetActiveRecursively(true);
            runObj.SetActiveRecursively(false);
            nameLabel.text = "" + characterDatas[curIdx].name;
            priceLabel.text = "" + characterDatas[curIdx].price;
        }
    }

    void Left()
    {
        curIdx = Mathf.Clamp(curIdx - 1, 0, characters.Count - 1);
        if (curIdx == 0)
        {
            preObj.SetActiveRecursively(false);
        }
        nextObj.SetActiveRecursively(true);
        ChangeCharacter();
    }

    void Right()
    {
        curIdx = Mathf.Clamp(curIdx + 1, 0, characters.Count - 1);
        if (curIdx == characters.Count - 1)
        {
            nextObj.SetActiveRecursively(false);
        }
        preObj.SetActiveRecursively(true);
        ChangeCharacter();
    }

    void ChangeCharacter()
    {
        for (int i = 0; i < characters.Count; i++)
        {
            if (i != curIdx)
            {
                characters[i].SetActiveRecursively(false);
                dd[i].SetActiveRecursively(false);
            }
            else
            {
                characters[i].SetActiveRecursively(true);
                dd[i].SetActiveRecursively(true);
            }
        }
    }
    void OnBuy()
    {
        if (characterDatas[curIdx].CanUnlock)
        {
            // The price is taken before the unlock is recorded, and Update shows the new unlocked
            // state on the next frame.
            PersistValues.self.CryStal -= characterDatas[curIdx].price;
            CharacterItem.SetUnlockedById(characterDatas[curIdx].id);
        }
        else
        {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }
    }
    void ClickPlay()
    {
        Player.self.SetModel(curIdx);
        panel.SendMessage("ClickPlay");
    }
}
