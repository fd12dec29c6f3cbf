/*
 * On any trigger contact, calls the player's activeInvincibleMode; the object stays active.
 */
using UnityEngine;

/// <summary>
/// 护盾
/// </summary>
public class Item04Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
        Player.self.activeInvincibleMode();
    }
}
