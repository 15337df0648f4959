/*
 * Fills the top-up screen's labels and exp bar, and builds the package list from a hidden template
 * at positions the caller supplies. Clear destroys every package clone so that the list can be
 * rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The top-up screen: the diamonds, the VIP level now and next with the exp bar, and the packages.
/// A package's button tag is its id; its mark and description are the children named after its
/// LOGOTYPE and DESCTYPE.
/// </summary>
public class Recharge : MonoBehaviour
{
    public static Recharge Instance = null;

    public UILabel yuanBaoNum;
    public UILabel wcybNum;
    public Transform currentV;
    public Transform nextV;
    public UISlider expBar;
    public UILabel expLab;
    public UILabel needrechargenum;
    public GameObject copyItem;

    private List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
    }

    public void SetWCYBNum(int num)
    {
        wcybNum.text = num.ToString();
    }

    public void SetExp(int exp, int maxExp)
    {
        // Float division: exp 30 of maxExp 120 gives 0.25, while a maxExp of 0 gives an infinite
        // or NaN value rather than an exception.
        expBar.value = (float)exp / maxExp;
        expLab.text = exp + "/" + maxExp;
    }

    public void Clear()
    {
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i]);
        }
        items.Clear();
    }

    public void AddItem(int id, Vector3 pos, LOGOTYPE logo, string icon, string name, string price, string discount, DESCTYPE desc, int firstNum, int normalNum)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = copyItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = copyItem.transform.localPosition + pos;
        Transform item = obj.transform;
        item.GetComponent<NGUIButtonEvent>().Tag = id.ToString();
        item.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        item.FindChild("Name").GetComponent<UILabel>().text = name;
        item.FindChild("Price").GetComponent<UILabel>().text = price;
        item.FindChild(LOGOTYPE.DOUBLE.ToString()).gameObject.SetActive(logo == LOGOTYPE.DOUBLE);
        item.FindChild(LOGOTYPE.DISCOUNT.ToString()).gameObject.SetActive(logo == LOGOTYPE.DISCOUNT);
        // The discount text is written even when that mark is hidden.
        item.FindChild(LOGOTYPE.DISCOUNT.ToString()).GetComponentInChildren<UILabel>().text = discount;
        // Walks every DESCTYPE from MONTHCARD to COINPACKAGE, relying on those values being
        // consecutive, and shows only the child named after desc.
        for (DESCTYPE type = DESCTYPE.MONTHCARD; type <= DESCTYPE.COINPACKAGE; type++)
        {
            item.FindChild(type.ToString()).gameObject.SetActive(type == desc);
        }
        // Passing true includes inactive labels; the first label gets firstNum and the last gets
        // normalNum, so with a single label normalNum overwrites firstNum.
        UILabel[] nums = item.FindChild(desc.ToString()).GetComponentsInChildren<UILabel>(true);
        nums[0].text = firstNum.ToString();
        nums[nums.Length - 1].text = normalNum.ToString();
        items.Add(obj);
    }
}
