using UnityEngine;

/// <summary>
/// 眩晕
/// </summary>
public class Item06Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
    }
}
