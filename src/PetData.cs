/*
 * Serializable records for pet eggs and pets. Their unlock flags persist in PlayerPrefs under
 * "<id>_unlocked". An egg's price is paid from a balance stored under "<typeId>_amount". An egg
 * reads the same flag key as the PetItem whose id equals its petId.
 */
using UnityEngine;
using System;

/// <summary>
/// 神兽蛋数据
/// </summary>
[Serializable]
public class PetEggItem
{
    [SerializeField]
    public string id;

    [SerializeField]
    public string name;

    [SerializeField]
    public string description;

    [SerializeField]
    public int levelLimited;

    [SerializeField]
    public string typeId;

    [SerializeField]
    public int price;

    [SerializeField]
    public string petId;

    /// <summary>
    /// Reads 0 until something is stored. Any assignment first deducts price from the typeId
    /// balance and then stores value. A balance of 100 with a price of 30 becomes 70, even when the
    /// value assigned is 0.
    /// </summary>
    public int Unlocked
    {
        get { return PlayerPrefs.GetInt(petId + "_unlocked", 0); }
        set
        {
            int amount = PlayerPrefs.GetInt(typeId + "_amount");
            PlayerPrefs.SetInt(typeId + "_amount", amount - price);
            PlayerPrefs.SetInt(petId + "_unlocked", value);
        }
    }

    /// <summary>
    /// 判断是否可以解锁
    /// </summary>
    public bool CanUnlock
    {
        get
        {
            // A missing balance reads as 0. A balance of 30 with a price of 30 returns true.
            int amount = PlayerPrefs.GetInt(typeId + "_amount");
            if (amount >= price)
                return true;
            else
                return false;
        }
    }

}

[Serializable]
public class PetItem
{
    [SerializeField]
    public string id;

    [SerializeField]
    public string name;

    [SerializeField]
    public string description;

    [SerializeField]
    public int star;

    [SerializeField]
    public int petType;

    //最大成长等级
    [SerializeField]
    public int maxLevel;

    //必杀技
    [SerializeField]
    public int skill;

    //最大活力
    [SerializeField]
    public int maxVatil;

    //释放技能积满的怒气值
    [SerializeField]
    public int maxRage;

    //不同神兽的对应属性
    [SerializeField]
    public string element;

    /// <summary>
    /// Reads and writes the flag directly, with no cost involved.
    /// </summary>
    public int Unlocked 
    {
        get { return PlayerPrefs.GetInt(id + "_unlocked", 0); }
        set { PlayerPrefs.SetInt(id + "_unlocked", value); }
    
    }
}
