using UnityEngine;

/// <summary>
/// Where a material drops: one row per stage, tagged with its stage id; a red point marks a stage
/// worth going to.
/// </summary>
public class MaterialTip : MonoBehaviour
{
    public static MaterialTip Instance = null;

    public UILabel Equipname;
    public GameObject copyItem;
    public Vector3 offset = new Vector3(0, -70, 0);

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
    }

    public void AddItem(int index, int passId, string mapName, bool showRedPoint)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = copyItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = copyItem.transform.localPosition + offset * index;
        foreach (NGUIButtonEvent buttonEvent in obj.GetComponentsInChildren<NGUIButtonEvent>(true))
        {
            buttonEvent.Tag = passId.ToString();
        }
        obj.GetComponentInChildren<UILabel>().text = mapName;
        obj.transform.FindChild("RedPoint").gameObject.SetActive(showRedPoint);
    }
}
