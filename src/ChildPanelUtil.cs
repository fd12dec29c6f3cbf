using UnityEngine;

/// <summary>
/// Empty behaviour; it holds no state and does nothing per frame.
/// </summary>
public class ChildPanelUtil : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
