/*
 * On any trigger contact, turns on the player's magnet mode, then deactivates the object tree.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 磁铁
/// </summary>
public class Item03Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
        Player.self.activeMagnetMode();

        StartCoroutine(this.HideMe());
    }

    IEnumerator HideMe() {
        // Yielding a non-null value waits one frame.
        yield return 1;

        gameObject.SetActiveRecursively(false);
    }
}
