using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// On a street prefab's root. myRoadUtil holds the street's start and end markers; roads are its
/// roads in order, which receive one NewRoadInfo each.
/// </summary>
public class StreetUtil : MonoBehaviour {
	public RoadUtil myRoadUtil;
	public RoadUtil[] roads;

	private bool triggered;

	public IEnumerator createNextRoad(List<NewRoadInfo> infos)
	{
		triggered = false;
		gameObject.SetActiveRecursively(true);

		int len = Mathf.Min(roads.Length, infos.Count);
		for(int i=0;i<len;i++)
		{
			roads[i].ShowCoin(infos[i].ShowCoin);
			roads[i].ShowSkill(infos[i].ShowSkill);
			roads[i].ShowTreasure(infos[i].ShowTreasure);
			if(infos[i].TrapTag != null)
			{
				roads[i].GetComponent<ObjectUtil>().trapTag = infos[i].TrapTag;
				roads[i].ShowTrap();
			}
			yield return 1;
		}
	}

	/// <summary>
	/// Gives back to the pool what the roads took from it.
	/// </summary>
	public IEnumerator recycleRoads()
	{
		for(int i=0;i<roads.Length;i++)
		{
			if(roads[i].m_recycleObjectDelegate != null)
				roads[i].m_recycleObjectDelegate();
			yield return 1;
		}
	}

	public bool IsTriggered()
	{
		return triggered;
	}

	public void TriggerRoad(int index)
	{
		triggered = true;
	}

	public Vector3 GetEndLocation()
	{
		return myRoadUtil.getNextPosition();
	}

	public Quaternion GetEndRotation()
	{
		return myRoadUtil.getNextRotation();
	}
}
