/*
 * Keeps the current page in a static field, so it survives the view being rebuilt, while pageNum
 * is set for each list; the paging methods only move the counter and relabel it. Rooms are cloned
 * from a template into a two-column grid in the order they are added, and resetRoomItem refills a
 * slot in place. Help requests form a single column that is restacked after each insert.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The team rooms of an activity, a page at a time (currentPage of the page count), and the help
/// requests. A room's enter button carries its id; an empty slot shows nothing.
/// </summary>
public class TeamRoomList : MonoBehaviour
{
    public static TeamRoomList Instance = null;
    /// <summary>
    /// Static, so it is shared by every instance and kept between openings of the list.
    /// </summary>
    public static int currentPage = 1;

    public UILabel title;
    public UILabel tips;
    public UILabel pageLab;
    public UISprite staminaIcon;
    public UILabel staminaNum;
    public GameObject chooseEffect;
    public GameObject roomListTips;
    public GameObject helpListTips;
    public GameObject copyRoom;
    public Vector2 roomSize = new Vector2(400, 100);
    public GameObject copyHelp;
    public int helpHeight = 60;

    private int pageNum = 1;
    private List<GameObject> rooms = new List<GameObject>();
    private List<GameObject> helps = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyRoom.transform.localScale = Vector3.zero;
        copyHelp.transform.localScale = Vector3.zero;
    }

    public void setTitle(string text)
    {
        title.text = text;
    }

    public void setTips(string text)
    {
        tips.text = text;
    }

    public void setStaminaIcon(string icon)
    {
        staminaIcon.spriteName = icon;
    }

    public void setStaminaNum(int cost, int current)
    {
        // A cost of 5 with 20 stamina held reads "5/20".
        staminaNum.text = cost + "/" + current;
    }

    public void setChooseEffectActive(bool active)
    {
        chooseEffect.SetActive(active);
    }

    public void setRoomNum(int num)
    {
        pageNum = num;
        // The label reads current page / page count.
        pageLab.text = currentPage + "/" + pageNum;
    }

    public void pageNext()
    {
        currentPage++;
        pageLab.text = currentPage + "/" + pageNum;
    }

    public void pageFront()
    {
        currentPage--;
        pageLab.text = currentPage + "/" + pageNum;
    }

    public void ShowRoomListTips(bool show)
    {
        roomListTips.SetActive(show);
    }

    public void ShowHelpListTips(bool show)
    {
        helpListTips.SetActive(show);
    }

    public void addRoomItem(long roomId, string icon, string name, int level, int power, int count, int maxCount, bool canOpen, bool roomOpen)
    {
        int i = rooms.Count;
        GameObject obj = Instantiate(copyRoom) as GameObject;
        obj.transform.parent = copyRoom.transform.parent;
        obj.transform.localScale = Vector3.one;
        // The column is i % 2 and the row i / 2: with roomSize (400, 100), room i = 3 sits at
        // (400, -100) and room i = 4 at (0, -200).
        obj.transform.localPosition = copyRoom.transform.localPosition + new Vector3(roomSize.x * (i % 2), -roomSize.y * (i / 2), 0);
        rooms.Add(obj);
        resetRoomItem(i, roomId, icon, name, level, power, count, maxCount, canOpen, roomOpen);
    }

    public void resetRoomItem(int index, long roomId, string icon, string name, int level, int power, int count, int maxCount, bool canOpen, bool roomOpen)
    {
        Transform room = rooms[index].transform;
        // GetComponentInChildren returns the first button found, the room's own included.
        NGUIButtonEvent enter = room.GetComponentInChildren<NGUIButtonEvent>();
        enter.Tag = roomId.ToString();
        // canOpen enables the enter button; roomOpen shows the content, and without it the slot
        // shows nothing.
        enter.ButtonEnable = canOpen;
        room.FindChild("Content").gameObject.SetActive(roomOpen);
        room.FindChild("Content/Icon").GetComponent<UISprite>().spriteName = icon;
        room.FindChild("Content/Name").GetComponent<UILabel>().text = name;
        room.FindChild("Content/Level").GetComponent<UILabel>().text = level.ToString();
        room.FindChild("Content/Power").GetComponent<UILabel>().text = power.ToString();
        room.FindChild("Content/Count").GetComponent<UILabel>().text = count + "/" + maxCount;
    }

    public void clearRooms()
    {
        for (int i = 0; i < rooms.Count; i++)
        {
            Destroy(rooms[i]);
        }
        rooms.Clear();
    }

    /// <summary>
    /// A help request at row index while the list is built, else on top; its button carries tag.
    /// </summary>
    public void addHelp(string roleName, string title, string tag, bool init, int index)
    {
        GameObject obj = Instantiate(copyHelp) as GameObject;
        obj.transform.parent = copyHelp.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = tag;
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = roleName;
        obj.transform.FindChild("Title").GetComponent<UILabel>().text = title;
        // While the list is built (init) the row goes to index, clamped to the current count so
        // that out-of-order indices do not throw: index 5 with 2 rows appends at 2. Otherwise the
        // new request goes on top.
        helps.Insert(init ? System.Math.Min(index, helps.Count) : 0, obj);
        for (int i = 0; i < helps.Count; i++)
        {
            // Every row is repositioned after the insert, with row i lying helpHeight × i below
            // the template.
            helps[i].transform.localPosition = copyHelp.transform.localPosition - new Vector3(0, helpHeight * i, 0);
        }
    }
}
