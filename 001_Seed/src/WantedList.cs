/*
 * Fills the wanted list screen. Records and rivals are cloned from templates that Awake shrinks to
 * zero scale, and each clone is placed by how many of its kind already exist. Rivals are kept as
 * their WantedListVivalItem components, so ClearRivals can destroy their objects and
 * GetItemByIndex can return them. Records are kept as plain objects and are only ever added here.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wanted list: the player's information, statistics and records, the rivals, the challenges
/// left with their purchase, and the cooldown.
/// </summary>
public class WantedList : MonoBehaviour
{
    public static WantedList Instance = null;

    public Transform Model;
    public UILabel Information_nickname;
    public UILabel Information_career;
    public UILabel Information_level;
    public UILabel Statistics_rank;
    public UILabel Statistics_histroy;
    public UILabel Statistics_win;
    public UILabel Statistics_times;
    public UILabel cooltimetitle;
    public UILabel Challenge;
    public UILabel Denource;
    public Transform Trans_Purchase;
    public UILabel Purchase_price;
    public GameObject copyRecord;
    public int recordHeight = 30;
    public GameObject copyRival;
    public Vector3 rivalOffset = new Vector3(0, -100, 0);

    private List<GameObject> records = new List<GameObject>();
    private List<WantedListVivalItem> rivals = new List<WantedListVivalItem>();

    void Awake()
    {
        Instance = this;
        copyRecord.transform.localScale = Vector3.zero;
        copyRival.transform.localScale = Vector3.zero;
    }

    public void AddRecord(string record)
    {
        GameObject obj = Instantiate(copyRecord) as GameObject;
        obj.transform.parent = copyRecord.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Uses the count before the add, so the first record sits on the template and, with
        // recordHeight 30, the third sits 60 below it.
        obj.transform.localPosition = copyRecord.transform.localPosition - new Vector3(0, recordHeight * records.Count, 0);
        obj.GetComponentInChildren<UILabel>().text = record;
        records.Add(obj);
    }

    public void AddRival(long roleId, string name, string icon, string vip, string rank, string level)
    {
        GameObject obj = Instantiate(copyRival) as GameObject;
        obj.transform.parent = copyRival.transform.parent;
        obj.transform.localScale = Vector3.one;
        // With the default offset (0, -100, 0), the second rival (count 1) sits 100 units below
        // the template.
        obj.transform.localPosition = copyRival.transform.localPosition + rivalOffset * rivals.Count;
        WantedListVivalItem item = obj.GetComponent<WantedListVivalItem>();
        item.roleId = roleId;
        // The button's Tag carries the same role id as text, so a click can be traced back to its
        // rival.
        item.buttonEvent.Tag = roleId.ToString();
        item.nameLab.text = name;
        item.icon.spriteName = icon;
        item.rankLab.text = rank;
        item.levelLab.text = level;
        rivals.Add(item);
    }

    public void ClearRivals()
    {
        for (int i = 0; i < rivals.Count; i++)
        {
            Destroy(rivals[i].gameObject);
        }
        // Unity's Destroy takes effect at the end of the frame, but the list is emptied now, so
        // new rivals start again at the template position.
        rivals.Clear();
    }

    public WantedListVivalItem GetItemByIndex(int index)
    {
        // An index past the last rival gives null, and a negative index throws.
        return index < rivals.Count ? rivals[index] : null;
    }

    public int GetWantedListVivalCount()
    {
        return rivals.Count;
    }
}
