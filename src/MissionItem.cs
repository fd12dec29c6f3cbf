/*
 * Mission record whose current progress and completion flag are stored in PlayerPrefs under keys
 * built from its id. Setting CurProgress to exactly the progress field pays out every reward by
 * adding its amount to that reward's stored count. Rewards are collected through AddReward.
 * SetCompleteById marks a mission done by id without needing an instance. The payout does not set
 * Completed.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MissionItem  {
    [SerializeField]
    //任务id
    public string id;
    [SerializeField]
    //任务名称
    public string name;
    [SerializeField]
    //任务描述
    public string description;
    [SerializeField]
    //任务目标
    public int number;
    [SerializeField]
    //任务进度
    public int progress;
    [SerializeField]
    //任务顺序
    public int order;
    [SerializeField]
    //任务奖励的分数数量
    public int score;
    [SerializeField]
    //一个包含RewardItem的列表
    public List<RewardItem> rewards;

    //重载[]操作符，返回当前rewards指定位置的RewardItem
    public RewardItem this[int index] {
        get {
            return rewards[index];
        }
    }
    //获取并设置当前任务进度
    public int CurProgress {
        get {
            return PlayerPrefs.GetInt(id + "_cur_progress", 0);
        }
        set {
            PlayerPrefs.SetInt(id + "_cur_progress", value);
            // Only exact equality triggers the payout. Going from 4 to 6 past a progress value of
            // 5 pays nothing, while setting 5 again pays a second time.
            if (value == progress) {
                MissionComplete();
            }
        }
    }
    //获取并设置任务是是否完成
    public int Completed {
        get {
            return PlayerPrefs.GetInt(id + "_completed", 0);
        }
        set {
            PlayerPrefs.SetInt(id + "_completed", value);
        }
    }
    //添加自身任务奖励RewardItem的方法
    public void AddReward(RewardItem ri) {
        if (rewards == null) {
            rewards = new List<RewardItem>();
        }
        rewards.Add(ri);
    }
    //完成任务
    public void MissionComplete() {
        // Requires rewards to be non-null, since only AddReward creates the list.
        int len = rewards.Count;
        for (int i =0; i < len; i++) {
            RewardItem ri=this[i];
            int _temp=PlayerPrefs.GetInt(ri.id+"_amount",0);
            PlayerPrefs.SetInt(ri.id + "_amount",ri.amount+_temp);
        }
    }

    //根据传入的Id设置任务是否完成并存储
    public static void SetCompleteById(string _id) {
        // Writes only when the flag is not already 1, so repeated calls leave the stored value as
        // it is.
        if (PlayerPrefs.GetInt(_id + "_completed", 0) != 1) {
            PlayerPrefs.SetInt(_id + "_completed", 1);
        }
    }
}
