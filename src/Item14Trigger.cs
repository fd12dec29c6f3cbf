using UnityEngine;

/// <summary>
/// 火焰
/// </summary>
public class Item14Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
