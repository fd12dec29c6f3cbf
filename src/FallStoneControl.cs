/*
 * Moves this object onto its parent's position when Active runs, and restores the starting
 * position when disabled.
 */
using UnityEngine;
using System.Collections;

public class FallStoneControl : MonoBehaviour {

	Vector3 initLoc;
	Vector3 targetLoc;

	void OnEnable()
	{
		initLoc = transform.position;
		targetLoc = transform.parent.position;
	}

	void OnDisable()
	{
		transform.position = initLoc;
	}

	void Active()
	{
		StartCoroutine(ExecuteFall());
	}
	
	IEnumerator ExecuteFall()
	{
		float startTime = 0f;
		
		while(startTime <= 1.0f)
		{
			startTime += Time.deltaTime;
			// t grows each frame and starts from the current position, so the motion eases in;
			// once t reaches 1 it lands on the target.
			transform.position = Vector3.Lerp(transform.position, targetLoc, startTime);
			yield return 1;
		}
	}
}
