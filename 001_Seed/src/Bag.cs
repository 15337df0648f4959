using UnityEngine;

/// <summary>
/// The bag screen: the paged item grid, the item tip and the tabs.
/// </summary>
public class Bag : MonoBehaviour
{
    public static Bag Instance = null;

    public BagObjsController bagObjsController;
    public BagTip bagTip;
    public UITapGroup tapGroup;

    void Awake()
    {
        Instance = this;
    }

    // The bag opens on its first tab (all items), as pressing it does.
    void Start()
    {
        tapGroup.Items[0].DoPress();
    }
}
