using UnityEngine;

/// <summary>
/// 闪电
/// </summary>
public class Item09Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
