using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plans the streets: each call appends the next street's info, then one info per road of that
/// street. Street prefabs are the pool's prefabs that carry a StreetUtil; the others are traps.
/// </summary>
public class RoadManager : MonoBehaviour {
	public static RoadManager self;

	//百分比概率
	public int coinProbability = 70;
	public int skillProbability = 30;
	public int trapProbability = 50;

	private int streetCount;

	void Awake () {
		self = this;
	}

	/// <summary>
	/// A new run starts again from the first street prefab, without traps.
	/// </summary>
	public void reset()
	{
		streetCount = 0;
	}

	public void generateNextRoad(List<NewRoadInfo> infos)
	{
		List<GameObject> streets = new List<GameObject>();
		List<string> trapTags = new List<string>();
		foreach(GameObject prefab in ObjectPool.self.prefabs)
		{
			if(prefab.GetComponent<StreetUtil>() != null)
				streets.Add(prefab);
			else
				trapTags.Add(prefab.tag);
		}

		GameObject street = streetCount == 0 ? streets[0] : streets[Random.Range(0, streets.Count)];
		NewRoadInfo streetInfo = new NewRoadInfo();
		streetInfo.Tag = street.tag;
		infos.Add(streetInfo);

		int treasureProbability = PersistValues.self.TreasureProbability + UpgradeItem.luckyIncrease[UpgradeItem.GetLevelById("20004")];
		int len = street.GetComponent<StreetUtil>().roads.Length;
		for(int i=0;i<len;i++)
		{
			NewRoadInfo info = new NewRoadInfo();
			info.ShowCoin = Random.Range(0, 100) < coinProbability;
			info.ShowSkill = Random.Range(0, 100) < skillProbability;
			info.ShowTreasure = Random.Range(0, 100) < treasureProbability;
			if(streetCount > 0 && trapTags.Count > 0 && Random.Range(0, 100) < trapProbability)
			{
				info.TrapTag = trapTags[Random.Range(0, trapTags.Count)];
			}
			infos.Add(info);
		}
		streetCount++;
	}
}
