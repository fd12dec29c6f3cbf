/*
 * On trigger contact, unlocks the treasure named by treasureId and deactivates the object at once.
 */
using UnityEngine;

public class TreasureTrigger : MonoBehaviour
{
    public string treasureId = "4000";
    void OnTriggerEnter()
    {
        TreasureItem.SetUnlockById(treasureId);
        gameObject.SetActiveRecursively(false);
    }
}
