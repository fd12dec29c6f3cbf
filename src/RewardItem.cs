/*
 * Serializable pair of an item id and a quantity; TimeReward adds the quantity to that id's stored
 * amount.
 */
using UnityEngine;
using System;

[Serializable]
public class RewardItem
{
	[SerializeField]
	public string id;

	[SerializeField]
	public int amount;
}
