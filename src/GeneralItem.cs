/*
 * Serializable plain item record with only an id, a name and a description.
 */
using UnityEngine;

[System.Serializable]
public class GeneralItem  {

    //物品属性，Id字符串
    [SerializeField]
    public string id;
    //名字字符串
    [SerializeField]
    public string name;
    //描述字符串
    [SerializeField]
    public string description;
}
