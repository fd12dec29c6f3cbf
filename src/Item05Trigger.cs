using UnityEngine;

/// <summary>
/// 回血
/// </summary>
public class Item05Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
