using UnityEngine;

/// <summary>
/// The guild battle result: won or lost, and the rewards in the Items slots. Slot tags are
/// "itemId,type".
/// </summary>
public class GuildBattleReport : MonoBehaviour
{
    public static GuildBattleReport Instance = null;

    public GameObject Trans_Win;
    public GameObject Trans_Lose;
    public GameObject[] Items;

    private int count = 0;

    void Awake()
    {
        Instance = this;
    }

    public void AddItem(int itemId, int type, string name, string num, string icon, string qualityBg, bool isEquip, int index, string iconRare)
    {
        Transform item = Items[index].transform;
        item.GetComponentInChildren<NGUIButtonEvent>().Tag = itemId + "," + type;
        item.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        item.FindChild("Bg").GetComponent<UISprite>().spriteName = qualityBg;
        item.FindChild("Rare").GetComponent<UISprite>().spriteName = iconRare;
        item.FindChild("Name").GetComponent<UILabel>().text = name;
        item.FindChild("Num").GetComponent<UILabel>().text = num;
        item.FindChild("Equip").gameObject.SetActive(isEquip);
        count = index + 1;
    }

    /// <summary>
    /// Hides the slots no reward was put in.
    /// </summary>
    public void CleanItem()
    {
        for (int i = count; i < Items.Length; i++)
        {
            Items[i].SetActive(false);
        }
    }
}
