/*
 * On any trigger contact, adds 20 to the player's energy, then deactivates the object tree.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 能量电池
/// </summary>
public class Item02Trigger : MonoBehaviour
{
    void OnTriggerEnter()
    {
        Player.self.attribute.Energy += 20;

        StartCoroutine(this.HideMe());
    }

    IEnumerator HideMe() {
        // Yielding a non-null value waits one frame.
        yield return 1;

        gameObject.SetActiveRecursively(false);
    }
}
