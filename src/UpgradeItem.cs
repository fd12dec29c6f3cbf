/*
 * Upgrade records whose level persists in PlayerPrefs under "<id>_level". Static tables give
 * per-level costs and effect values. Each level assignment can update two stored counters, and
 * those counters request achievements.
 */
using UnityEngine;
using System;

/// <summary>
/// 升级数据
/// </summary>
[Serializable]
public class UpgradeItem
{
    [SerializeField]
    public string id;

    [SerializeField]
    public string name;

    [SerializeField]
    public string description;

    /// <summary>
    /// Five costs, while each effect table has six entries, one per level from 0 to 5; level 0
    /// gives 0.
    /// </summary>
    public static int[] levelCost = { 500, 750, 1500, 3000, 5000 };

    public static int[] magnetLastTime = { 0, 1, 3, 6, 10, 15 };
    public static int[] invincibleLastTime = { 0, 1, 2, 3, 4, 6 };
    public static int[] luckyIncrease = { 0, 1, 3, 6, 10, 15 };
    public static int[] vitalIncrease = { 0, 1, 2, 3, 4, 5 };

    public int Level 
    {
        get { return PlayerPrefs.GetInt(id + "_level", 0); }
        set
        {
            // Counting happens on assignment, whatever the prior level. Each set to 5 raises
            // CurLevel5, and each set to 1 raises CurLevel1. Setting 1 twice therefore counts
            // twice.
            PlayerPrefs.SetInt(id + "_level", value);
            if (value == 5)
            {
                CurLevel5++;
            }
            if (value == 1)
            {
                CurLevel1++;
            }
        }
    }

    #region 成就

    /// <summary>
    /// Reads a level without needing an instance; returns 0 if never set.
    /// </summary>
    public static int GetLevelById(string _id)
    {
        return PlayerPrefs.GetInt(_id + "_level", 0);
    }

    public static int CurLevel5
    {
        get
        {
            return PlayerPrefs.GetInt("current_level5", 0);
        }
        set
        {
            // Requests 30303 from a count of one and 30304 from a count of four. Both are
            // requested again on every later assignment that meets them.
            PlayerPrefs.SetInt("current_level5", value);
            if (value >= 1)
            {
                PanelManager.me.AchievementUnlock("30303");
            }
            if (value >= 4)
            {
                PanelManager.me.AchievementUnlock("30304");
            }
        }
    }

    public static int CurLevel1
    {
        get
        {
            return PlayerPrefs.GetInt("current_level1", 0);
        }
        set
        {
            // Same pattern for the level-1 count: 30301 at one, 30302 at four.
            PlayerPrefs.SetInt("current_level1", value);
            if (value >= 1)
            {
                PanelManager.me.AchievementUnlock("30301");
            }
            if (value >= 4)
            {
                PanelManager.me.AchievementUnlock("30302");
            }
        }
    }

    #endregion

}
