/*
 * Holds the rewards granted once a set number of minutes is reached. TimeAchieved adds each
 * reward's amount to the PlayerPrefs balance stored under "<id>_amount".
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class TimeReward
{
	[SerializeField]
	public int minutes;

	[SerializeField]
	public List<RewardItem> rewards;

	public RewardItem this[int index]
	{
		get { return rewards[index]; }
	}

	public void AddReward(RewardItem ri)
	{
		// Creates the list on first add, for instances built without one.
		if (rewards == null) {
			rewards = new List<RewardItem>();
		}

		rewards.Add(ri);
	}

    public void TimeAchieved()
    {
        int count = rewards.Count;
        for (int i = 0; i < count; i++)
        {
            RewardItem item = this[i];
            // A missing key counts as 0. A stored 50 plus an amount of 20 becomes 70.
            int orgAmount = PlayerPrefs.GetInt(item.id + "_amount", 0);

            PlayerPrefs.SetInt(item.id + "_amount", item.amount + orgAmount);
        }
    }
}
