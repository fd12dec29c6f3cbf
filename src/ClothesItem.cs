/*
 * Serializable clothing record whose owned count lives in PlayerPrefs rather than on the object,
 * so every instance with the same id reads and writes one shared count.
 */
using UnityEngine;

[System.Serializable]
public class ClothesItem {

    //物品属性，Id字符串
    [SerializeField]
    public string id;
    //名字字符串
    [SerializeField]
    public string name;
    //文字描述字符串
    [SerializeField]
    public string description;
    //图片名字符串
    [SerializeField]
    public string imageName;
    //类型Id
    [SerializeField]
    public string typeId;
    //单个物品价格，0为默认，非0则为宝石价格
    [SerializeField]
    public int price;
    //地图限制，0为默认，即没有地图限制使用，非0则为有地图限制使用
    [SerializeField]
    public int limited;
    //获取与设置物品个数，物品个数储存时以物品Id+"_amount"为字符串，数值为整型
    public int Amount {
        get {
            // An id that was never saved reads as 0, so the item counts as not owned.
            return PlayerPrefs.GetInt(id+"_amount",0);
        }
        set {
            PlayerPrefs.SetInt(id+"_amount",value);
        }
    }
}
