using UnityEngine;

/// <summary>
/// 钥匙
/// </summary>
public class Item07Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
