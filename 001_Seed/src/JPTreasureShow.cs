/*
 * Gathers entries in one shared infos list through the Add methods, then turns them into rows with
 * one Show method, which empties infos once the rows are built. Because every kind uses that list,
 * each batch of Add calls must be followed by its Show call before another kind is added. Pet and
 * equipment rows are handed to their scroll controllers, while ticket and description rows are
 * placed by hand under the template's parent. Templates are deactivated in Awake, and each clone
 * is activated when it is made.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What the treasure draw can give: one of four lists (pets, equipment, tickets, prize
/// descriptions), collected with the Add methods and built by the matching Show method, and the
/// tip of a clicked item.
/// </summary>
public class JPTreasureShow : MonoBehaviour
{
    public static JPTreasureShow Instance = null;

    public UILabel title;
    public JPTreasureShowPetItem petItem;
    public ScrollViewController petController;
    public JPTreasureShowEquipItem equipItem;
    public ScrollViewController equipController;
    public JPTreasureShowTicketItem ticketItem;
    public int ticketHeight = 80;
    public JPTreasureShowDescribeItem describeItem;

    public GameObject tips;
    public DynamicTexture tipIcon;
    public UISprite tipBg;
    public UISprite tipRare;
    public UILabel tipName;
    public UILabel tipData;

    /// <summary>
    /// Emptied by each Show method; nothing else removes entries.
    /// </summary>
    private List<JPTreasureShowItemInfo> infos = new List<JPTreasureShowItemInfo>();

    void Awake()
    {
        Instance = this;
        petItem.gameObject.SetActive(false);
        equipItem.gameObject.SetActive(false);
        ticketItem.gameObject.SetActive(false);
        describeItem.gameObject.SetActive(false);
    }

    public void SetTitle(string text)
    {
        title.text = text;
    }

    public void AddPetItem(string icon, string bg, string name, int quality, int id)
    {
        // Pet entries use the equipment path with isEquip set to false.
        AddEquipItem(icon, bg, name, quality, id, false);
    }

    public void AddEquipItem(string icon, string bg, string name, int quality, int id, bool isEquip)
    {
        JPTreasureShowItemInfo info = new JPTreasureShowItemInfo();
        info.icon = icon;
        info.bg = bg;
        info.name = name;
        info.quality = quality;
        info.id = id;
        info.isEquip = isEquip;
        infos.Add(info);
    }

    /// <summary>
    /// Only icon and tips are set; the other fields keep their defaults.
    /// </summary>
    public void AddTicketItem(string icon, string tips)
    {
        JPTreasureShowItemInfo info = new JPTreasureShowItemInfo();
        info.icon = icon;
        info.tips = tips;
        infos.Add(info);
    }

    public void AddDescribeItem(string title, string content)
    {
        JPTreasureShowItemInfo info = new JPTreasureShowItemInfo();
        info.title = title;
        info.content = content;
        infos.Add(info);
    }

    public void ShowPetItems()
    {
        for (int i = 0; i < infos.Count; i++)
        {
            JPTreasureShowPetItem item = Clone(petItem.gameObject, petController.transform).GetComponent<JPTreasureShowPetItem>();
            // The index is the row's place in this batch and starts at 0 on each Show call.
            item.index = i;
            item.SetPetIcon(infos[i].icon);
            item.SetPetBg(infos[i].bg);
            item.SetPetName(infos[i].name);
            item.SetPetStar(infos[i].quality);
            item.SetPetId(infos[i].id);
            // No position is set here; the row is handed to the controller through addItem.
            petController.addItem(item.transform);
        }
        infos.Clear();
    }

    public void ShowEquipItems()
    {
        for (int i = 0; i < infos.Count; i++)
        {
            JPTreasureShowEquipItem item = Clone(equipItem.gameObject, equipController.transform).GetComponent<JPTreasureShowEquipItem>();
            item.index = i;
            item.SetEquipIcon(infos[i].icon);
            item.SetEquipBg(infos[i].bg);
            item.SetEquipName(infos[i].name);
            item.SetEquipRare(infos[i].quality, infos[i].isEquip);
            item.SetEquipId(infos[i].id);
            equipController.addItem(item.transform);
        }
        infos.Clear();
    }

    public void ShowTicketItems()
    {
        for (int i = 0; i < infos.Count; i++)
        {
            JPTreasureShowTicketItem item = Clone(ticketItem.gameObject, ticketItem.transform.parent).GetComponent<JPTreasureShowTicketItem>();
            // Rows go downward from the template by ticketHeight, so with 80 the third row sits
            // 160 below.
            item.transform.localPosition = ticketItem.transform.localPosition - new Vector3(0, ticketHeight * i, 0);
            item.index = i;
            item.SetTicketIcon(infos[i].icon);
            item.SetTicketTips(infos[i].tips);
        }
        infos.Clear();
    }

    /// <summary>
    /// Descriptions stack downward, each as high as its text.
    /// </summary>
    public void ShowDescribeItems()
    {
        // Starts at the template position, and each row moves the cursor down by its own height.
        Vector3 pos = describeItem.transform.localPosition;
        for (int i = 0; i < infos.Count; i++)
        {
            JPTreasureShowDescribeItem item = Clone(describeItem.gameObject, describeItem.transform.parent).GetComponent<JPTreasureShowDescribeItem>();
            item.transform.localPosition = pos;
            item.SetTitle(infos[i].title);
            item.SetContent(infos[i].content);
            // The height is read after the title and content are set, so a long text pushes the
            // next row further down. For example, three rows whose first two heights are 40 and 60
            // land at 0, -40 and -100.
            pos.y -= item.GetHeight();
        }
        infos.Clear();
    }

    public void ShowEquipTips(Vector3 position, string icon, string bg, string name, int quality, bool isEquip, string data)
    {
        tips.SetActive(true);
        tips.transform.localPosition = position;
        tipIcon.SetTexture(icon);
        tipBg.spriteName = bg;
        // The rarity sprite name is built from the quality number, so quality 3 gives icon_rare3.
        tipRare.spriteName = "icon_rare" + quality;
        tipName.text = name;
        tipData.text = data;
    }

    public void CloseTips()
    {
        tips.SetActive(false);
    }

    private GameObject Clone(GameObject copy, Transform parent)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        obj.transform.parent = parent;
        obj.transform.localScale = Vector3.one;
        // The template is inactive, so each clone is switched on here.
        obj.SetActive(true);
        return obj;
    }
}
