/*
 * Adds server rows one at a time from a hidden template, each one offset further down than the
 * last. count never goes back, so rows only stack. The recommend and select marks are set per row
 * as given, and nothing here unmarks rows added earlier.
 */
using UnityEngine;

/// <summary>
/// The server list of the login screen; a row's tag is its server id.
/// </summary>
public class LoginMain : MonoBehaviour
{
    public static LoginMain Instance = null;

    public GameObject copyItem;
    public Vector3 offset = new Vector3(0, -60, 0);

    private int count = 0;

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
    }

    public void AddServer(string serverId, string name, bool isRecommended, bool isSelected)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = copyItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Post-increment means the first row sits at the template, the second 60 below, and the
        // third 120 below.
        obj.transform.localPosition = copyItem.transform.localPosition + offset * count++;
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = serverId;
        obj.GetComponentInChildren<UILabel>().text = name;
        obj.transform.FindChild("Recommend").gameObject.SetActive(isRecommended);
        obj.transform.FindChild("Select").gameObject.SetActive(isSelected);
    }
}
