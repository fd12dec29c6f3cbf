/*
 * Collection grid for treasures. On enable, it packs the images of unlocked treasures into the
 * first slots in list order and fills the remaining slots with the placeholder sprite. An editor
 * menu action rebuilds the treasure list and re-links each slot to its child sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureGrid : MonoBehaviour
{
    public GameObject prefab;
    public List<TreasureItem> treasures;
    public List<UISprite> treasureImages;

    void OnEnable()
    {
        int index = 0;
        for (int i = 0; i < treasures.Count; ++i)
        {
            if (treasures[i].Unlocked == 1)
            {
                // Unlocked treasures are packed rather than kept in place: if only entries 2 and 5
                // are unlocked, they fill slots 0 and 1. treasureImages needs at least as many
                // slots as there are unlocked treasures.
                treasureImages[index].spriteName = treasures[i].imageName;
                treasureImages[index].MakePixelPerfect();
                index++;
            }
        }

        for (int i = index; i < treasureImages.Count; ++i)
        {
            treasureImages[i].spriteName = "treasures_no";
            treasureImages[i].MakePixelPerfect();
        }
    }

    [ContextMenu("update data")]
    void UpdateData()
    {
        treasures = new List<TreasureItem>();

        // Creates 30 entries with ids 40001 to 40030 and image names treasures01 to treasures30.
        for (int i = 1; i <= 30; ++i)
        {
            TreasureItem item = new TreasureItem();
            item.id = (40000+i).ToString();
            item.imageName = "treasures" + string.Format("{0:D2}", i);
            treasures.Add(item);
        }

        for (int i = 0; i < treasureImages.Count; ++i)
        {
            // Slot i is found under the child item named with i+1 as two digits, so slot 0 maps to
            // item01/treasure.
            treasureImages[i] = transform.FindChild("item" + string.Format("{0:D2}", i+1)).FindChild("treasure").GetComponent<UISprite>();
        }
    }
}
