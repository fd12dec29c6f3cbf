/*
 * Regenerates fatigue stored in PlayerPrefs by one point per whole five minutes since the stored
 * time, clamped to the range 0 to 100. It checks at Awake and once every minute after that.
 */
using UnityEngine;
using System;

public class PlayerData : MonoBehaviour
{
    private void Awake()
    {
        UpdateFatigue();
        InvokeRepeating("UpdateFatigue", 1 * 60, 1 * 60);
    }

    private void UpdateFatigue()
    {
        // Only whole five-minute steps are consumed and the remainder is kept. For example, 12
        // minutes elapsed adds 2 points and moves LastTime forward 10 minutes.
        DateTime t = DateTime.Now;
        DateTime t2 = LastTime;
        while (t2.AddMinutes(5) <= t)
        {
            t2 = t2.AddMinutes(5);
            Fatigue++;
        }

        LastTime = t2;
    }

    /// <summary>
    /// 疲劳度
    /// </summary>
    public float Fatigue
    {
        get { return PlayerPrefs.GetFloat("Fatigue"); }
        set { PlayerPrefs.SetFloat("Fatigue", Mathf.Clamp(value, 0, 100)); }
    }

    /// <summary>
    /// 上一次消耗的记录时间（5分钟更新1次）
    /// </summary>
    public DateTime LastTime
    {
        // A missing key defaults to the current time, so the first run adds nothing.
        get { return DateTime.Parse(PlayerPrefs.GetString("Last_Fatigue_Time", DateTime.Now.ToString())); }
        set { PlayerPrefs.SetString("Last_Fatigue_Time", value.ToString()); }
    }
}
