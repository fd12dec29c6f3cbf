using UnityEngine;

/// <summary>
/// 道具盒子
/// </summary>
public class Item11Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
