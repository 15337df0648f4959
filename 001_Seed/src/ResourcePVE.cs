/*
 * Clones the hidden row template once per AddItem call, each row one offset further down, and
 * fills in its labels, icon and enter button. Rows are never removed, and count only grows.
 */
using UnityEngine;

/// <summary>
/// The resource stages: one row per stage; its enter button carries the stage id.
/// </summary>
public class ResourcePVE : MonoBehaviour
{
    public static ResourcePVE Instance = null;

    public GameObject copyItem;
    public Vector3 offset = new Vector3(0, -120, 0);

    private int count = 0;

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
    }

    public void AddItem(int id, string name, string desc, string icon, string enterCount, string freeCount, string cost, string btnTitle, bool enterEnable)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = copyItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Post-increment puts the first row at the template's position and, with the default
        // offset, the second row 120 units below it.
        obj.transform.localPosition = copyItem.transform.localPosition + offset * count++;
        Transform item = obj.transform;
        // The first NGUIButtonEvent found on the row or its children is taken as the enter button;
        // enterEnable goes to its ButtonEnable.
        NGUIButtonEvent enter = item.GetComponentInChildren<NGUIButtonEvent>();
        enter.Tag = id.ToString();
        enter.ButtonEnable = enterEnable;
        item.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        item.FindChild("Name").GetComponent<UILabel>().text = name;
        item.FindChild("Desc").GetComponent<UILabel>().text = desc;
        item.FindChild("Count").GetComponent<UILabel>().text = enterCount;
        item.FindChild("FreeCount").GetComponent<UILabel>().text = freeCount;
        item.FindChild("Cost").GetComponent<UILabel>().text = cost;
        item.FindChild("BtnTitle").GetComponent<UILabel>().text = btnTitle;
    }
}
