/*
 * Builds two lists from two hidden templates through the shared Clone helper. Resource rows only
 * accumulate. Stage rows are destroyed by ClearItem, so a newly entered resource lists its stages
 * from the top. A resource row's position comes from a separate counter, and a stage row's from
 * the list's length.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Resource tasks: the main list of resources (Trans_Main; enter carries the stage ids, the drop
/// button "dropId,fallType") and, once one is entered, its stages (Trans_Content; start carries
/// the stage id).
/// </summary>
public class ResourceTask : MonoBehaviour
{
    public static ResourceTask Instance = null;

    public Transform Trans_Main;
    public Transform Trans_Content;
    public UILabel Label_CoolTitle;
    public UILabel Label_CoolTime;
    public UILabel Label_RemainTimes;
    public UILabel Label_Stamina;
    public UILabel Label_Diamond;
    public GameObject copyResource;
    public Vector3 resourceOffset = new Vector3(0, -120, 0);
    public GameObject copyItem;
    public Vector3 itemOffset = new Vector3(0, -120, 0);

    /// <summary>
    /// Never reset, so new resource rows keep stacking below the earlier ones.
    /// </summary>
    private int resourceCount = 0;
    private List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyResource.transform.localScale = Vector3.zero;
        copyItem.transform.localScale = Vector3.zero;
    }

    public void AddResource(string mapIds, string name, string image, string describe, string lockText, string dropBg, string dropIcon, bool dropFragment, string dropTag)
    {
        Transform item = Clone(copyResource, resourceOffset * resourceCount++);
        item.FindChild("Enter").GetComponent<NGUIButtonEvent>().Tag = mapIds;
        item.FindChild("Drop").GetComponent<NGUIButtonEvent>().Tag = dropTag;
        item.FindChild("Image").GetComponent<DynamicTexture>().SetTexture(image);
        item.FindChild("Name").GetComponent<UILabel>().text = name;
        item.FindChild("Describe").GetComponent<UILabel>().text = describe;
        item.FindChild("Lock").GetComponent<UILabel>().text = lockText;
        // Slash paths make FindChild descend: Drop/Bg is the Bg child of the Drop child.
        item.FindChild("Drop/Bg").GetComponent<UISprite>().spriteName = dropBg;
        item.FindChild("Drop/Icon").GetComponent<DynamicTexture>().SetTexture(dropIcon);
        item.FindChild("Drop/Fragment").gameObject.SetActive(dropFragment);
    }

    public void AddItem(int stars, int costStamina, string lockText, string icon, int id)
    {
        // After ClearItem the list is empty, so the next stage row lands back at the template's
        // position.
        Transform item = Clone(copyItem, itemOffset * items.Count);
        // The first button found in the row carries the stage id as text.
        item.GetComponentInChildren<NGUIButtonEvent>().Tag = id.ToString();
        item.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        item.FindChild("Stars").GetComponent<UILabel>().text = stars.ToString();
        item.FindChild("Stamina").GetComponent<UILabel>().text = costStamina.ToString();
        item.FindChild("Lock").GetComponent<UILabel>().text = lockText;
        items.Add(item.gameObject);
    }

    public void ClearItem()
    {
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i]);
        }
        items.Clear();
    }

    /// <summary>
    /// Puts the clone under the template's parent, at the template's position plus offset and at
    /// full scale, undoing the zero scale set in Awake.
    /// </summary>
    private Transform Clone(GameObject copy, Vector3 offset)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        obj.transform.parent = copy.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = copy.transform.localPosition + offset;
        return obj.transform;
    }
}
