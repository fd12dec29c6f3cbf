using UnityEngine;

/// <summary>
/// 角色数据; the unlocked flag lives in PlayerPrefs under id + "_unlocked".
/// </summary>
[System.Serializable]
public class CharacterItem
{
    [SerializeField]
    public string id;

    [SerializeField]
    public string name;

    [SerializeField]
    public int price;

    public int Unlocked
    {
        get { return GetUnlockedById(id); }
    }

    /// <summary>
    /// Affordable when the crystal balance covers the price.
    /// </summary>
    public bool CanUnlock
    {
        get { return PersistValues.self.CryStal >= price; }
    }

    public static void SetUnlockedById(string _id)
    {
        PlayerPrefs.SetInt(_id + "_unlocked", 1);
    }

    public static int GetUnlockedById(string _id)
    {
        return PlayerPrefs.GetInt(_id + "_unlocked", 0);
    }
}
