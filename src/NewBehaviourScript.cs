using UnityEngine;

/// <summary>
/// Forces chr active on start and again on every frame, so any other script hiding it is undone.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        chr.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update ()
    {
        chr.SetActiveRecursively(true);
	}

    public GameObject chr;
}
