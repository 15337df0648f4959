/*
 * Clones the exchange rows and the item icons from hidden templates, each placed under its
 * template's parent at scale one, and returns them for the caller to position. SetMenu switches
 * between the two menus. The three item kinds share SetItem and differ only in the number text:
 * "x" before num, none at all, or num as given.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sweet exchange: the exchanges (menu 0) with their items and the rewards shown, and for a
/// chosen exchange (its menu) the drops an effect runs over.
/// </summary>
public class Sweet : MonoBehaviour
{
    public static Sweet instance = null;

    public UILabel titleLab;
    public UILabel timeLab;
    public GameObject[] menus = new GameObject[2];		//0 the exchanges, 1 the drops
    /// <summary>
    /// Public and not changed in this class.
    /// </summary>
    public int currentMenu = 0;
    public Transform centerTra;
    public GameObject effect;
    public UILabel btnLabel;
    public GameObject copySweetLine;
    public GameObject copySweetItem;
    public GameObject copyShowReward;
    public GameObject copyDropReward;
    /// <summary>
    /// Public and not filled in this class.
    /// </summary>
    public List<GameObject> dropList = new List<GameObject>();

    void Awake()
    {
        instance = this;
        copySweetLine.transform.localScale = Vector3.zero;
        copySweetItem.transform.localScale = Vector3.zero;
        copyShowReward.transform.localScale = Vector3.zero;
        copyDropReward.transform.localScale = Vector3.zero;
    }

    public void SetLabel(string title, string time)
    {
        titleLab.text = title;
        timeLab.text = time;
    }

    /// <summary>
    /// Menu 0 lists the exchanges; any other shows the drops of exchange id.
    /// </summary>
    public void SetMenu(int id)
    {
        // Only id 0 shows the exchanges; every other id shows the drops.
        menus[0].SetActive(id == 0);
        menus[1].SetActive(id != 0);
    }

    public GameObject CreateSweetLine(string id, bool canExchange, bool hasDivision)
    {
        GameObject obj = Clone(copySweetLine);
        SweetLine line = obj.GetComponent<SweetLine>();
        // The line's button tag is the exchange id, and SetBtn receives whether the exchange can
        // be made now.
        line.btn.Tag = id;
        line.SetBtn(canExchange);
        line.division.SetActive(hasDivision);
        return obj;
    }

    public GameObject CreateSweetItem(string icon, string num, string id, string bg)
    {
        // A num of "5", for example, is shown as "x5".
        return SetItem(Clone(copySweetItem), icon, "x" + num, bg);
    }

    public GameObject CreateShowReward(string icon, string id, string bg)
    {
        // Rewards in the show list carry no number.
        return SetItem(Clone(copyShowReward), icon, string.Empty, bg);
    }

    public GameObject CreateDropReward(string icon, string id, string num, string bg)
    {
        return SetItem(Clone(copyDropReward), icon, num, bg);
    }

    private GameObject SetItem(GameObject obj, string icon, string num, string bg)
    {
        SweetItem item = obj.GetComponent<SweetItem>();
        item.icon.SetTexture(icon);
        item.itemNum.text = num;
        item.bg.spriteName = bg;
        return obj;
    }

    private GameObject Clone(GameObject copy)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        // The clone lands where the template is until the caller moves it.
        obj.transform.parent = copy.transform.parent;
        // Scale is set after parenting, because assigning the parent keeps the clone's zero world
        // scale taken from the template.
        obj.transform.localScale = Vector3.one;
        return obj;
    }
}
