/*
 * Exposes a road piece's start and end markers for chaining, and forwards coin, skill, treasure
 * and trap display to its ObjectUtil.
 */
using UnityEngine;


public class RoadUtil : MonoBehaviour {

	public delegate void RecycleObjects();

	public RecycleObjects m_recycleObjectDelegate;

	public Transform m_start;
	public Transform m_end;

	private ObjectUtil objUtil;
	
	void Awake()
	{
		objUtil = GetComponent<ObjectUtil>();
	}

	void Start()
	{
		m_recycleObjectDelegate += recycle;
	}

	
	public Vector3 translateToParentPosition(Vector3 v)
	{
		// Returns the root position that puts m_start at v: if m_start sits 5 units ahead of the
		// root, the root goes 5 units behind v.
		return (v - m_start.position + this.transform.position);	
	}
	
	public Vector3 getNextPosition()
	{
		return m_end.position;	
	}

	public Quaternion getNextRotation()
	{
		return m_end.rotation;	
	}

	public void ShowCoin(bool flag)
	{
		objUtil.ShowCoins(flag);
	}

	public void ShowSkill(bool flag)
	{
		objUtil.ShowSkill(flag);
	}

	public void ShowTreasure(bool flag)
	{
		objUtil.ShowTreasure(flag);
	}
	
	public void ShowTrap()
	{
		objUtil.ShowTrap();
	}

	void recycle()
	{
	}
}
