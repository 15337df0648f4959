using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sprite skills in a row; the arrows move the row by the number of skills in their tag. A
/// skill's config button carries its id.
/// </summary>
public class JinglingSkill : MonoBehaviour
{
    public static JinglingSkill Instance = null;

    public GameObject copyItem;
    public Transform content;
    public int itemWidth = 200;

    private Dictionary<int, GameObject> items = new Dictionary<int, GameObject>();

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
    }

    public void AddSigeItem(int skillId, string name, string desc, int status, string icon)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = content;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(itemWidth * items.Count, 0, 0);
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = skillId.ToString();
        obj.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
        obj.transform.FindChild("Desc").GetComponent<UILabel>().text = desc;
        items[skillId] = obj;
        SetSkillStatus(skillId, status);
    }

    /// <summary>
    /// status is a SkillButtonStatus: the config button shows for a skill that can be chosen, the
    /// mark for the chosen one.
    /// </summary>
    public void SetSkillStatus(int skillId, int status)
    {
        if (!items.ContainsKey(skillId))
        {
            return;
        }
        Transform item = items[skillId].transform;
        item.GetComponentInChildren<NGUIButtonEvent>().gameObject.SetActive(status == (int)SkillButtonStatus.Select);
        item.FindChild("Config").gameObject.SetActive(status == (int)SkillButtonStatus.Config);
    }

    public void MoveToLeft(int count)
    {
        content.localPosition += new Vector3(itemWidth * count, 0, 0);
    }

    public void MoveToRight(int count)
    {
        content.localPosition -= new Vector3(itemWidth * count, 0, 0);
    }
}
