/*
 * Scene singleton that exposes persistent player statistics and balances as properties over
 * PlayerPrefs keys, and also holds serialized lists of missions and treasure items. Awake
 * publishes the instance through the static self field and marks item 10001 unlocked. Other code
 * must not read self before this Awake has run. CryStal uses the same id-plus-"_amount" key scheme
 * as the item classes, so reward payouts for id 00000 add to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersistValues : MonoBehaviour {

    public static PersistValues self;
    //任务字符串，为了将全部任务物品进行传递，将全部字符串传递至此进行拆解处理
    public string missionItemString;
    //宝箱字符串，同上
    public string treasureItemString;

    //任务对象的列表
    public List<MissionItem> missionItems;
    //宝箱对象的列表
    public List<TreasureItem> treasureItems;

    private void Awake() {
        // If another instance wakes later, it overwrites self, so the last one to wake wins.
        self = this;
        // This runs on every Awake, so item 10001 is unlocked again even if the key was changed.
        PlayerPrefs.SetInt("10001_unlocked",1);//PlayerPrefs存储的默认0代表未解锁，1则为解锁
    }
    //设置与获取水晶钻石个数
    public int CryStal {
        get {
            return PlayerPrefs.GetInt("00000_amount",0);
        }
        set {
            PlayerPrefs.SetInt("00000_amount",value);
        }
    }
    //设置与获取开启宝箱概率
    public int TreasureProbability {
        get {
            // With nothing saved this reads 30.
            return PlayerPrefs.GetInt("treasure_probability", 30);
        }
        set {
            PlayerPrefs.SetInt("treasure_probability", value);
        }
    }
    //设置与获取最高分数
    public int MaxScore {
        get {
            return PlayerPrefs.GetInt("max_score", 0);
        }
        set {
            PlayerPrefs.SetInt("max_score", value);
        }
    }
    //设置与获取最高金币数
    public int MaxCoin {
        get {
            // MaxCoin is stored under the max_crystal key, so any code reading that key sees this
            // value.
            return PlayerPrefs.GetInt("max_crystal", 0);
        }
        set {
            PlayerPrefs.SetInt("max_crystal", value);
        }
    }
    //设置与获取最高跑动距离
    public int MaxDistance {
        get {
            return PlayerPrefs.GetInt("max_distance", 0);
        }
        set {
            PlayerPrefs.SetInt("max_distance", value);
        }
    }
    //设置与获取当前游戏总游戏时间
    public int PlayTime {
        get {
            return PlayerPrefs.GetInt("total_play_time", 0);
        }
        set {
            PlayerPrefs.SetInt("total_play_time", value);
        }
    }
    //设置与获取当前游戏总金币数
    public int TotalCoin {
        get {
            return PlayerPrefs.GetInt("total_coin", 0);
        }
        set {
            PlayerPrefs.SetInt("total_coin", value);
        }
    }
    //设置与获取当前游戏总距离数
    public int TotalDistance {
        get {
            return PlayerPrefs.GetInt("total_distance", 0);
        }
        set {
            PlayerPrefs.SetInt("total_distance", value);
        }
    }
}
