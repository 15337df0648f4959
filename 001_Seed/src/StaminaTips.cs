/*
 * Holds the stamina item slots placed in the scene and finds one by its position or by item id;
 * Instance is the last copy that awoke.
 */
using UnityEngine;

/// <summary>
/// The items that restore stamina.
/// </summary>
public class StaminaTips : MonoBehaviour
{
    public static StaminaTips Instance = null;

    public StaminaTipsItem[] items = new StaminaTipsItem[3];

    void Awake()
    {
        Instance = this;
    }

    public StaminaTipsItem GetItemByIndex(int index)
    {
        // An index past the end gives null, while a negative index throws.
        return index < items.Length ? items[index] : null;
    }

    public StaminaTipsItem GetItemById(int itemId)
    {
        // Returns the first slot whose itemId matches, or null when none does.
        foreach (StaminaTipsItem item in items)
        {
            if (item.itemId == itemId)
            {
                return item;
            }
        }
        return null;
    }
}
