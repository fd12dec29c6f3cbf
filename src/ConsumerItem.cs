/*
 * Consumable item record whose owned count is kept in PlayerPrefs under the id plus "_amount".
 * That count can be reached through an instance's Amount property or through static helpers that
 * take a raw id.
 */
using UnityEngine;

[System.Serializable]
public class ConsumerItem {

    //实例化对象里的物品属性变量
    [SerializeField]
    public string id;// Id字符串
    [SerializeField]
    public string name;// 名字字符串
    [SerializeField]
    public string description;// 描述字符串
    [SerializeField]
    public int price;// 价格整数
    [SerializeField]
    public int quantity = 1;// 个数是1为默认，非1则为不够1各的数量

    //获取与设置物品个数，物品个数储存时以物品Id+"_amount"为字符串，数值为整型
    public int Amount {
        get {
            return PlayerPrefs.GetInt(id+"_amount",0);
        }
        set {
            PlayerPrefs.SetInt(id+"_amount",value);
        }
    }

    //静态方法，通过物品Id添加一定数量，Id加"_amount"，以添加的物品加上已有的物品作为对应储存设置
    public static void AddAmountById(string _id,int _amount) {
        // Adds to the stored count instead of replacing it: with 3 stored and _amount 2 the key
        // becomes 5, and a negative _amount subtracts.
        PlayerPrefs.SetInt(_id + "_amount", _amount + PlayerPrefs.GetInt(_id + "_amount", 0));
    }

    //静态方法，通过物品Id获取物品个数
    public static int GetAmountById(string _id) {
        return PlayerPrefs.GetInt(_id + "_amount", 0);
    }
}
