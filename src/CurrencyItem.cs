/*
 * Purchasable bundle holding a list of RewardItem contents. AddContent builds the list and creates
 * it on first use. Buy credits each entry's amount to that reward id's count in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CurrencyItem {

    //宝石对象里的物品属性变量
    [SerializeField]
    public string id;
    [SerializeField]
    public string name;
    [SerializeField]
    public string description;
    [SerializeField]
    public string price;
    [SerializeField]
    public List<RewardItem> contents;//RewardItem的列表

    //重载[]操作符,返回当前contents对应index位置的RewardItem
    public RewardItem this[int index] {
        get {
            return contents[index];
        }
    }

    //添加宝石对象里包含的奖励属性对象的函数
    public void AddContent(RewardItem ri) {
        if (contents == null) {
            contents=new List<RewardItem>();
        }
        contents.Add(ri);
    }
    //购买宝石对象的函数
    public void Buy() {
        // The list must already exist here, since only AddContent creates it. Two entries with the
        // same id both add: 5 and 3 added onto a stored 10 give 18.
        int len = contents.Count;
        for (int i = 0; i < len; i++) {
            RewardItem ri=this[i];
            int _temp=PlayerPrefs.GetInt(ri.id+"_amount",0);
            PlayerPrefs.SetInt(ri.id + "_amount", ri.amount+_temp);
        }
    }
}
