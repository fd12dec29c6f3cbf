/*
 * Serializable chest entry holding an id, a percentage probability and an amount.
 */
using UnityEngine;

[System.Serializable]
public class ChestItem  {

    //宝箱Id字符串
    [SerializeField]
    public string id;
    //概率百分数
    [SerializeField]
    public int probability;
    //数量
    [SerializeField]
    public int amount;
}
