using UnityEngine;

/// <summary>
/// 改变方向
/// </summary>
public class Item10Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
