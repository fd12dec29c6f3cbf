using UnityEngine;

/// <summary>
/// Holds a prefab reference only; it has no behaviour of its own.
/// </summary>
public class ConsumerGrid : MonoBehaviour
{
    public GameObject prefab;

	// Use this for initialization
	void Start()
    {
    }
	
	// Update is called once per frame
	void Update()
    {
    }
}
