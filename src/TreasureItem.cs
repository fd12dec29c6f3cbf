/*
 * Treasure records whose unlock flags live in PlayerPrefs. Unlocking marks a treasure once and
 * raises a stored total. Achievements are requested at totals of 5, 15, 30 and 50.
 */
using UnityEngine;
using System;

/// <summary>
/// 宝物数据
/// </summary>
[Serializable]
public class TreasureItem
{
    [SerializeField]
    public string id;

    [SerializeField]
    public string name;

    [SerializeField]
    public string description;

    [SerializeField]
    public string imageName;

    /// <summary>
    /// Read-only here. Unlocking goes through SetUnlockById, which also updates the total.
    /// </summary>
    public int Unlocked
    {
        get
        {
            return PlayerPrefs.GetInt(id + "_unlocked", 0);
        }
    }

    public static void SetUnlockById(string _id)
    {
        // Only a flag that is not already 1 counts, so picking up the same treasure again leaves
        // the total unchanged.
        if (PlayerPrefs.GetInt(_id + "_unlocked", 0) != 1)
        {
            PlayerPrefs.SetInt(_id + "_unlocked", 1);
            CurTreasure++;
            // Every threshold at or below the new total is requested again. For example, a total
            // of 16 requests 30201 and 30202.
            if (CurTreasure >= 5)
            {
                PanelManager.me.AchievementUnlock("30201");
            }
            if (CurTreasure >= 15)
            {
                PanelManager.me.AchievementUnlock("30202");
            }
            if (CurTreasure >= 30)
            {
                PanelManager.me.AchievementUnlock("30203");
            }
            if (CurTreasure >= 50)
            {
                PanelManager.me.AchievementUnlock("30204");
            }
        }         
    }

    public static int CurTreasure
    {
        get
        {
            return PlayerPrefs.GetInt("current_treasure", 0);
        }
        set
        {
            PlayerPrefs.SetInt("current_treasure", value);
        }
    }
}
