/*
 * Builds the live ranking from a hidden row template under the panel controller's transform, and
 * keeps the scroll range in step with the row count. Clear destroys every row and resets the
 * range, so a full refresh is Clear followed by one AddMainActivityItem per player.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chaos fight's battle panel: the countdown before the start, the score, the kill counter
/// and the live ranking (rows 25 apart, as in ActivityMainUI).
/// </summary>
public class MultiFightUI : MonoBehaviour
{
    public static MultiFightUI Instance = null;

    public bool start = false;
    public UILabel PerpareTime;
    public UILabel curInter;
    public AttackNum killNum;
    public GameObject CopyItem;
    public UIPanelController uiPanelController;

    private List<MainActivityItem> items = new List<MainActivityItem>();

    void Awake()
    {
        Instance = this;
        CopyItem.transform.localScale = Vector3.zero;
    }

    public void Clear()
    {
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i].gameObject);
        }
        items.Clear();
        uiPanelController.bottom = 0;
    }

    /// <summary>
    /// An offline player's row is greyed.
    /// </summary>
    public void AddMainActivityItem(long roleId, long rank, string name, string kills, bool offline)
    {
        GameObject obj = Instantiate(CopyItem) as GameObject;
        obj.transform.parent = uiPanelController.trans;
        obj.transform.localScale = Vector3.one;
        // Only x comes from the template; y is absolute, so row n sits at -25*n.
        obj.transform.localPosition = new Vector3(CopyItem.transform.localPosition.x, -25 * items.Count, 0);
        MainActivityItem item = obj.GetComponent<MainActivityItem>();
        item.itemid = roleId;
        // id is the row's position in the list when it was added.
        item.id = items.Count;
        item.desc1.text = rank + " " + name;
        item.desc2.text = kills;
        item.desc1.color = offline ? new Color(0.5f, 0.5f, 0.5f, 1) : Color.white;
        items.Add(item);
        // The first five rows need no extra range; each further row extends bottom by one row
        // height, so seven rows give a bottom of 50.
        if (items.Count > 5)
        {
            uiPanelController.bottom += 25;
        }
    }

    public void SetCurBG(long roleId)
    {
        foreach (MainActivityItem item in items)
        {
            item.transform.FindChild("CurBg").gameObject.SetActive(item.itemid == roleId);
        }
    }
}
