using UnityEngine;

/// <summary>
/// Holds a reference only; its update loop is empty.
/// </summary>
public class StorePanel : MonoBehaviour
{
    public GameObject buyObj;
	
	// Update is called once per frame
	void Update ()
    {

	}
}
