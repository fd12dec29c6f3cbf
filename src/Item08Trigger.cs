using UnityEngine;

/// <summary>
/// 核弹
/// </summary>
public class Item08Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
