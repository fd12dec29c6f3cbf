using UnityEngine;

/// <summary>
/// 藤蔓
/// </summary>
public class Item13Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
