using UnityEngine;

/// <summary>
/// 鬼火
/// </summary>
public class Item12Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
