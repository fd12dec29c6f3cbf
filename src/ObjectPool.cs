/*
 * Pools GameObjects by tag. Awake warms the pool with two instances of each prefab over several
 * frames, and IsReady turns true when that finishes. addObject deactivates an object, parks it at
 * (1000,1000,1000) under the pool and files it by tag. getObject hands out the oldest pooled
 * object of that tag, or creates an inactive new one from the first prefab with that tag, or
 * returns null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
	public static ObjectPool self;
	
	public GameObject[] prefabs;
	Dictionary<string, List<GameObject>> dics;
	Vector3 initLocation;
	List<GameObject> tmpList;
	
	Transform trans;
	private bool isReady;
	
	public bool IsReady {
		get {
			return isReady;
		}
	}
	void Awake()
	{
		self = this;
		dics = new Dictionary<string, List<GameObject>>();
		initLocation = Vector3.one * 1000f;
		
		trans = transform;
		StartCoroutine(initObjects());
	}
	
	IEnumerator initObjects()
	{
		isReady = false;
		int len = prefabs.Length;
		for(int i=0;i<len;i++)
		{
			for(int j=0;j<2;j++)
			{
				GameObject obj = (GameObject)Instantiate(prefabs[i], initLocation, Quaternion.identity) ;
				
				// Yielding between steps spreads instantiation across frames.
				yield return 1;	
				
				addObject(obj);
				
				yield return 1;
			}
		}
		isReady = true;
	}
	
	public void addObject(GameObject _obj)
	{
		_obj.SetActiveRecursively(false);
		_obj.transform.position = initLocation;
		_obj.transform.parent = trans;
		
		string key = _obj.tag;

		if(dics.TryGetValue(key, out tmpList))
		{
			tmpList.Add(_obj);
		}
		else
		{
			tmpList = new List<GameObject>();
			tmpList.Add(_obj);
			
			dics.Add(key, tmpList);			
		}
	}

	public GameObject getObject(string _tag)
	{
		GameObject obj;
		if(dics.TryGetValue(_tag, out tmpList) && tmpList.Count > 0)
		{
			obj = tmpList[0];
			tmpList.RemoveAt(0);
			// The object is detached but left inactive; the caller must position it and activate
			// it.
			obj.transform.parent = null;
			
			return obj;
		}
		else
		{
			int len = prefabs.Length;
			for(int i=0;i<len;i++)
			{
				if(prefabs[i].CompareTag(_tag))
				{
					// The new object only joins the pool once it is passed back through addObject.
					obj = (GameObject)Instantiate(prefabs[i], initLocation, Quaternion.identity);
					
					obj.SetActiveRecursively(false);
					return obj;
					
				}
			}
		}
		
		return null;
		
		
	}
}
