/*
 * Builds the guild list from a hidden template row. Each AddItem call clones one row, places it by
 * the index it is given and keeps it in itemList, so later calls can find it by position or by net
 * id. When the scrolling panel finishes a move at or past its bottom, a Guild_MoveToBottom event
 * goes to the GUI manager. Cost icons come from a second hidden template and are laid out left to
 * right, with costCount as the running slot. Awake must run first, because it hides both templates
 * and hooks the panel callback.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Joining a guild: the guild list (the next page is asked for when the list stops at its
/// bottom), the search result CurItem, and creating a guild with its costs.
/// </summary>
public class Guild : MonoBehaviour
{
    public static Guild Instance = null;

    public GameObject copyItem;
    public int rowHeight = 100;
    public UIPanelController uiPanelController;
    public GuildItem CurItem;
    public NGUIButtonEvent tipEvent;
    public UIInput findInput;
    public UIInput createInput;
    public UILabel createlabel;
    public GameObject copyCost;
    public int costWidth = 120;

    private List<GuildItem> itemList = new List<GuildItem>();
    /// <summary>
    /// Counts the cost slots already placed. It is never reset here, so each addCost call puts its
    /// icon one costWidth further right than the last.
    /// </summary>
    private int costCount = 0;

    void Awake()
    {
        Instance = this;
        // Templates are hidden by zero scale rather than being deactivated, so every clone must
        // set its scale back to one.
        copyItem.transform.localScale = Vector3.zero;
        copyCost.transform.localScale = Vector3.zero;
        uiPanelController.finishEventCallBack = MoveToBottom;
    }

    private void MoveToBottom()
    {
        if (uiPanelController.trans.localPosition.y >= uiPanelController.bottom)
        {
            Seed.App.game.guiMgr.sendEvnet("Guild_MoveToBottom", string.Empty);
        }
    }

    public GuildItem GetGuildItemByIndex(int index)
    {
        // An index at or past the end gives null, but a negative index throws from the list
        // indexer.
        return index < itemList.Count ? itemList[index] : null;
    }

    public void AddItem(int index, long id, int level, string name, string people, string notice, bool already)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = uiPanelController.trans;
        obj.transform.localScale = Vector3.one;
        // The row is placed by the index passed in, not by the list size. For example, index 3
        // with rowHeight 100 lands at y = -300.
        obj.transform.localPosition = new Vector3(0, -rowHeight * index, 0);
        GuildItem item = obj.GetComponent<GuildItem>();
        item.netId = id;
        item.lvl.text = level.ToString();
        item.guildname.text = name;
        item.people.text = people;
        item.desc.text = notice;
        item.evt.Tag = id.ToString();
        itemList.Add(item);
        SetSent(item, already);
        // The panel's scroll length follows the row count, so five rows of 100 set the bottom from
        // a total length of 500.
        uiPanelController.SetBottomByObjsTotalLength(rowHeight * itemList.Count);
    }

    public void UpdateItemState(long id, bool already)
    {
        // Every row with this id is updated, so duplicate ids stay in step.
        foreach (GuildItem item in itemList)
        {
            if (item.netId == id)
            {
                SetSent(item, already);
            }
        }
    }

    private void SetSent(GuildItem item, bool already)
    {
        // A sent row hides its button and shows sendlabel instead, so the two are always in
        // opposite states.
        item.evt.gameObject.SetActive(!already);
        item.sendlabel.transform.localScale = already ? Vector3.one : Vector3.zero;
    }

    public void addCost(int num, string icon)
    {
        GameObject obj = Instantiate(copyCost) as GameObject;
        obj.transform.parent = copyCost.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Post-increment means the first cost sits at the template position and the second sits
        // costWidth (120 by default) to its right.
        obj.transform.localPosition = copyCost.transform.localPosition + new Vector3(costWidth * costCount++, 0, 0);
        obj.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        obj.GetComponentInChildren<UILabel>().text = num.ToString();
    }
}
