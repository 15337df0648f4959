/*
 * Clones a hidden tab template into the tab group, one tab per index, and then lets callers fill
 * in each tab's event, title and icon. Tab i gets ItemId i and sits offset*i from the template, so
 * with the default offset tab 2 is 200 units below it.
 */
using UnityEngine;

/// <summary>
/// A menu of tabs down the left side, made from copyTap.
/// </summary>
public class MenuListUI : MonoBehaviour
{
    public static MenuListUI Instance = null;

    public UITapGroup tapGroup;
    public GameObject copyTap;
    public Vector3 offset = new Vector3(0, -100, 0);

    void Awake()
    {
        Instance = this;
        copyTap.transform.localScale = Vector3.zero;
    }

    public void CreateItem(int count)
    {
        // SetTapItemInfo indexes into this array, so CreateItem must run before it.
        tapGroup.Items = new UITapGroupItem[count];
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Instantiate(copyTap) as GameObject;
            obj.transform.parent = copyTap.transform.parent;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = copyTap.transform.localPosition + offset * i;
            UITapGroupItem item = obj.GetComponent<UITapGroupItem>();
            item.group = tapGroup;
            item.ItemId = i.ToString();
            tapGroup.Items[i] = item;
        }
    }

    public void SetTapItemInfo(int index, string eventName, string title, string icon)
    {
        UITapGroupItem item = tapGroup.Items[index];
        item.EventName = eventName;
        item.activeLab.text = title;
        item.disActiveLab.text = title;
        item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = icon;
    }
}
