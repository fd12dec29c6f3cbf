/*
 * Gift bundle with a discount and a list of RewardItem contents. Opening it adds each content's
 * amount to that id's stored PlayerPrefs count, the same way purchases and mission rewards credit
 * items.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GiftItem  {
    //Id
    [SerializeField]
    public string id;
    //折扣
    [SerializeField]
    public float discount;
    //List列表
    [SerializeField]
    public List<RewardItem> contents;

    //重载[]操作符,返回当前contents对应index位置的RewardItem
    public RewardItem this[int index] {
        get {
            return contents[index];
        }
    }

    //添加礼包里包含的奖励属性对象的函数
    public void AddContent(RewardItem ri) {
        if (contents == null) {
            contents = new List<RewardItem>();
        }
        contents.Add(ri);
    }
    //打开礼包的函数
    public void GiftOpen() {
        // Contents must be non-null here, since only AddContent creates the list. An empty list
        // opens to nothing.
        int len = contents.Count;
        for (int i = 0; i < len; i++) {
            RewardItem ri = this[i];
            int _temp = PlayerPrefs.GetInt(ri.id + "_amount", 0);
            PlayerPrefs.SetInt(ri.id + "_amount", ri.amount + _temp);
        }
    }
}
