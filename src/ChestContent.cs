using UnityEngine;

/// <summary>
/// Sits on a chest prize object; Reward credits the prize's amount to its id's "_amount" balance.
/// </summary>
public class ChestContent : MonoBehaviour
{
    public ChestItem item;

    public void Reward()
    {
        ConsumerItem.AddAmountById(item.id, item.amount);
    }
}
