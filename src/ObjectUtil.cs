using UnityEngine;

/// <summary>
/// On each road: shows or hides its crystals, skill and treasure, and places its traps from the
/// pool; the traps go back when the road recycles.
/// </summary>
public class ObjectUtil : MonoBehaviour {
	public GameObject coins;
	public GameObject skill;
	public GameObject treasure;
	public Trap11Util trapUtil;
	[HideInInspector]
	public string trapTag;

	void Awake()
	{
		GetComponent<RoadUtil>().m_recycleObjectDelegate += trapUtil.Recycle;
	}

	public void ShowCoins(bool flag)
	{
		coins.SetActiveRecursively(flag);
	}

	public void ShowSkill(bool flag)
	{
		skill.SetActiveRecursively(flag);
	}

	public void ShowTreasure(bool flag)
	{
		treasure.SetActiveRecursively(flag);
	}

	public void ShowTrap()
	{
		trapUtil.Init(trapTag);
	}
}
