/*
 * Minimal currency handle: an id whose Amount reads and writes the PlayerPrefs count under id plus
 * "_amount", defaulting to 0.
 */
using UnityEngine;

[System.Serializable]
public class Money {

    //设置与获取物品个数，物品个数储存时以物品Id+"_amount"为字符串，数值为整型
    [SerializeField]
    public string id;
    public int Amount {
        get {
            return PlayerPrefs.GetInt(id+"_amount", 0);
        }
        set {
            PlayerPrefs.SetInt(id+"_amount",value);
        }
    }
}
