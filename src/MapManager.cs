/*
 * Keeps a running chain of road segments. StartInitRoads resets the level and RoadManager, returns
 * every live road to ObjectPool after its StreetUtil finishes recycling, then builds the first
 * road at startPoint. createRoad asks RoadManager to fill roadInfos, takes a pooled object for the
 * first entry, and lets that road's StreetUtil lay out the rest of the list. TriggerEnd receives a
 * road's end collider, reads the segment index and level from names, and spawns the next road at
 * the triggered street's end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MapManager : MonoBehaviour {
	public static MapManager self;
	public Transform startPoint;

	private List<NewRoadInfo> roadInfos;
	private List<GameObject> curRoads;
	private StreetUtil curStreetUtil;

	private GameObject _roadObj;
	private StreetUtil _roadSu;
	private RoadUtil _ru;
	private string _name;
	private int _index;
	private StreetUtil _su;
	private Vector3 _newLocation;
	private Quaternion _newRot;
	void Awake () {
		self = this;
		curRoads = new List<GameObject>();
		roadInfos = new List<NewRoadInfo>();
	}

	private int curLevel = 1;
	
	public int CurLevel
	{
		get
		{
			return curLevel;
		}
		set
		{
			curLevel = value;
		}
	}

	
	public void StartInitRoads()
	{
		CurLevel = 1;
		RoadManager.self.reset();
		roadInfos.Clear();

		StartCoroutine(initRoads());
	}
	
	IEnumerator initRoads()
	{
		// Index 0 is removed only after its recycle coroutine finishes, so the list drains oldest
		// first.
		while(curRoads.Count > 0)
		{
			_roadObj = curRoads[0];
			_roadSu = _roadObj.GetComponent<StreetUtil>();
			
			yield return StartCoroutine(_roadSu.recycleRoads());
			ObjectPool.self.addObject(_roadObj);
			
			curRoads.RemoveAt(0);
		}
		
		Vector3 _loc = startPoint.position;
		Quaternion _rot = startPoint.rotation;

		yield return StartCoroutine(createRoad(_loc, _rot));
		
		
	}
	
	IEnumerator createRoad(Vector3 _loc, Quaternion _rot)
	{
		// When two roads are already live, the oldest is recycled before the new one is added.
		if(curRoads.Count >= 2)
		{
			//回收旧的路
			
			_roadObj = curRoads[0];
			_roadSu = _roadObj.GetComponent<StreetUtil>();
			
			yield return StartCoroutine(_roadSu.recycleRoads());
			ObjectPool.self.addObject(_roadObj);
			
			curRoads.RemoveAt(0);
		}

		RoadManager.self.generateNextRoad(roadInfos);
		
		// The first entry becomes this road; the remaining entries are passed to createNextRoad
		// below.
		NewRoadInfo nri = roadInfos[0];
		roadInfos.RemoveAt(0);

		_roadObj = ObjectPool.self.getObject(nri.Tag);
		_roadSu = _roadObj.GetComponent<StreetUtil>();
		_ru = _roadSu.myRoadUtil;
		
		// Rotation is set first because translateToParentPosition reads m_start's current world
		// offset, which depends on it.
		_roadObj.transform.rotation = _rot;
		_roadObj.transform.position = _ru.translateToParentPosition(_loc);
		_roadObj.active = true;
		
		curRoads.Add(_roadObj);
				
		yield return StartCoroutine(_roadSu.createNextRoad(roadInfos));
		
		// Clears leftovers so the next call starts from an empty list.
		roadInfos.Clear();
		
	}
	
	
	public void TriggerEnd(GameObject other)
	{
		// Disabling the collider makes the trigger fire once; RoadTriggerUtil turns it back on
		// when the road is enabled again.
		other.collider.enabled = false;

		if(Player.self.startRoad.gameObject.active)
		{
			Player.self.startRoad.gameObject.SetActiveRecursively(false);
		}

		_name = other.name;
		// The characters from index 3 onward must form an integer, for example "end2" gives 2;
		// anything else throws.
		_index = int.Parse(_name.Substring(3));

		if(other.transform.root.name.Contains("level"))
		{
			// Reads one character at index 5, so "level3" gives 3 and only single-digit levels
			// work.
			curLevel = int.Parse(other.transform.root.name.Substring(5,1));
		}

		_su = other.transform.root.GetComponent<StreetUtil>();
		
		// A street that has already been triggered does not spawn another successor.
		if(_su.IsTriggered())
		{
			return;	
		}
		_su.TriggerRoad(_index);
		
		_newLocation = _su.GetEndLocation();
		_newRot = _su.GetEndRotation();
		
		StartCoroutine(createRoad(_newLocation, _newRot));
	}
}


public class NewRoadInfo
{
	private string tag;			//道路的名字
	private Vector3 location;	//该道路的位置
	private Quaternion rot;		//该道路的旋转角
	private bool showCoin;		//该路线上有么有金币
	private bool showSkill;		//该路线上有没有技能道具
	private bool showTreasure;	//该路线上是否显示宝箱
	private bool showChest;		//该路线上是否显示宝箱

	private string trapTag;		//用于显示陷阱和奖励的路面数据
	
	
	public Vector3 Location {
		get {
			return location;
		}
		set {
			location = value;
		}
	}
	
	public Quaternion Rot {
		get {
			return rot;
		}
		set {
			rot = value;
		}
	}
	
	public bool ShowCoin {
		get {
			return showCoin;
		}
		set {
			showCoin = value;
		}
	}
	
	public bool ShowSkill {
		get {
			return showSkill;
		}
		set {
			showSkill = value;
		}
	}

	public string Tag {
		get {
			return tag;
		}
		set {
			tag = value;
		}
	}

	public bool ShowTreasure {
		get {
			return showTreasure;
		}
		set {
			showTreasure = value;
		}
	}

	public bool ShowChest {
		get {
			return showChest;
		}
		set {
			showChest = value;
		}
	}

	public string TrapTag {
		get {
			return trapTag;
		}
		set {
			trapTag = value;
		}
	}

	public NewRoadInfo()
	{
		trapTag = null;
	}
}
