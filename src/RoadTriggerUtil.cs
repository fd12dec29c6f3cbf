/*
 * Turns the collider back on whenever enabled, undoing TriggerEnd's disable.
 */
using UnityEngine;

public class RoadTriggerUtil : MonoBehaviour {

	private void OnEnable()
	{
		collider.enabled = true;
	}
}
