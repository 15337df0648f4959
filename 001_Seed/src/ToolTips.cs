/*
 * Fills and shows one of five tip panels. Each Create method passes its panel to Show, which
 * activates it and moves it to the given position, then writes each value into the UILabel of the
 * child named for it. Awake publishes the single live instance in Instance, so callers must wait
 * until that has run. Show only activates a panel and nothing here hides one. Each kind always
 * reuses the same panel, so a second call of one kind overwrites the first.
 */
using UnityEngine;

/// <summary>
/// The tips of an item, a gear, a skill, a text or a title: each kind has its panel of labels,
/// shown at the given position (x 99999 keeps its place).
/// </summary>
public class ToolTips : MonoBehaviour
{
    public static ToolTips Instance = null;

    public GameObject itemTip;
    public GameObject equipTip;
    public GameObject skillTip;
    public GameObject stringTip;
    public GameObject titleTip;

    void Awake()
    {
        Instance = this;
    }

    public void CreateItem(ToolTipsUIInfo.ItemTipsInfo info, Vector3 pos)
    {
        Transform tip = Show(itemTip, pos);
        // Only item and gear tips swap the sprite of their Bg child; the skill, text and title
        // panels keep theirs.
        tip.FindChild("Bg").GetComponent<UISprite>().spriteName = info.titleName;
        Set(tip, "Name", info.name);
        Set(tip, "Type", info.type);
        Set(tip, "Lv", info.lv);
        Set(tip, "Describe1", info.describe1);
        Set(tip, "Describe2", info.describe2);
    }

    public void CreateEquip(ToolTipsUIInfo.EquipTipsInfo info, Vector3 pos)
    {
        Transform tip = Show(equipTip, pos);
        tip.FindChild("Bg").GetComponent<UISprite>().spriteName = info.titleName;
        Set(tip, "Name", info.name);
        Set(tip, "Job", info.job);
        Set(tip, "Type", info.type);
        Set(tip, "Lv", info.lv);
        // Each list entry becomes one line of the label, and an empty list gives an empty label.
        Set(tip, "BaseAttribute", string.Join("\n", info.baseAttributeList.ToArray()));
        Set(tip, "AddAttribute", string.Join("\n", info.addAttributeList.ToArray()));
        Set(tip, "Describe", info.describe);
    }

    public void CreateSkill(ToolTipsUIInfo.skillTipsInfo info, Vector3 pos)
    {
        Transform tip = Show(skillTip, pos);
        Set(tip, "Name", info.name);
        Set(tip, "Type", info.type);
        Set(tip, "Level", info.level);
        Set(tip, "Cooldown", info.cooldown.ToString());
        Set(tip, "CurLevelDescribe", info.curLevelDescribe);
        Set(tip, "NextLevelDescribe", info.nextLevelDescribe);
        Set(tip, "Premise", info.premise);
    }

    public void CreateString(string name, string describe, Vector3 pos)
    {
        Transform tip = Show(stringTip, pos);
        Set(tip, "Name", name);
        Set(tip, "Describe", describe);
    }

    public void CreateTitle(ToolTipsUIInfo.TitleTipsInfo info, Vector3 pos)
    {
        Transform tip = Show(titleTip, pos);
        Set(tip, "Time", info.time);
        Set(tip, "Describe", info.describe);
        Set(tip, "Attribute", string.Join("\n", info.attributeList.ToArray()));
    }

    private Transform Show(GameObject tip, Vector3 pos)
    {
        tip.SetActive(true);
        // Any x below 99999 moves the panel, even a negative one; x 100000 leaves it where it was
        // last put.
        if (pos.x < 99999)
        {
            tip.transform.position = pos;
        }
        return tip.transform;
    }

    private void Set(Transform tip, string child, string text)
    {
        // The panel must have a child of this exact name that carries a UILabel, or the lookup
        // fails before any text is set.
        tip.FindChild(child).GetComponent<UILabel>().text = text;
    }
}
