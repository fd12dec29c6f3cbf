/*
 * Named currency record whose Amount is backed by PlayerPrefs under id plus "_amount". It
 * therefore shares its count with any other class that uses the same id.
 */
using UnityEngine;

[System.Serializable]
public class MoneyItem  {
    [SerializeField]
    //物品属性
    public string id;
    [SerializeField]
    //名字属性
    public string name;

    //获取与设置物品个数，物品个数储存时以物品Id+"_amount"为字符串，数值为整型
    public int Amount {
        get {
            return PlayerPrefs.GetInt(id+"_amount",0);
        }
        set {
            PlayerPrefs.SetInt(id+"_amount",value);
        }
    }
}
