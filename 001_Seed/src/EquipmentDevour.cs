/*
 * Drives the gear refine tab. InitTag and InitResItem each destroy their old clones and rebuild
 * from a hidden template, giving each clone its index, which later calls use to reach it.
 * ShowSelectInfo marks a tag, shows the selected gear and resets the bar. SetBaseBarChange then
 * previews the exp and cost of the chosen items, and SetBaseBarChangeOver clears that preview.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The refine tab: a tag per gear, the grid of items that give refine exp (the tags of a cell's
/// add and remove buttons are its index) and the selected gear with its exp bar.
/// </summary>
public class EquipmentDevour : MonoBehaviour
{
	public static EquipmentDevour Instance = null;

	public Transform InfoTran;
	public GameObject copyTag;
	/// <summary>
	/// Tags stack by this step from the template, 100 down each by default.
	/// </summary>
	public Vector3 tagOffset = new Vector3(0, -100, 0);
	public List<EquipmentDevourTag> tagList = new List<EquipmentDevourTag>();
	public GameObject copyResItem;
	public int resColumn = 6;
	public Vector2 resSize = new Vector2(90, 90);
	public UIPanelController resPanel;

	public UILabel NameLab;
	public DynamicTexture Icon;
	public UISprite IconBg;
	public UILabel PositionLab;
	public UISlider ExpBar;
	public UILabel ExpLab;
	public GameObject HighestTra;
	public UILabel NextNameLab;
	public DynamicTexture NextIcon;
	public UISprite NextIconBg;
	public UILabel CostLab;
	public UILabel AddExpLab;

	private List<GameObject> resItems = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyTag.transform.localScale = Vector3.zero;
		copyResItem.transform.localScale = Vector3.zero;
	}

	public void InitTag(List<EquipmentDevourUIInfo.Tag> list)
	{
		for (int i = 0; i < tagList.Count; i++)
		{
			Destroy(tagList[i].gameObject);
		}
		tagList.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			GameObject obj = Instantiate(copyTag) as GameObject;
			obj.transform.parent = copyTag.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyTag.transform.localPosition + tagOffset * i;
			EquipmentDevourTag tag = obj.GetComponent<EquipmentDevourTag>();
			// The tag is given its index i, which ShowSelectInfo and UpdateTagState later use to
			// find it.
			tag.SetBase(list[i].itemName, list[i].itemBg, list[i].itemIcon, i);
			tag.StrengthLvLab.text = "+" + list[i].strengthLv;
			tag.SetDevour(list[i].devourNameList);
			tagList.Add(tag);
		}
	}

	public void UpdateTagState(int index, List<string> devourNameList)
	{
		tagList[index].SetDevour(devourNameList);
	}

	public void InitResItem(List<EquipmentDevourUIInfo.ResItem> list)
	{
		for (int i = 0; i < resItems.Count; i++)
		{
			Destroy(resItems[i]);
		}
		resItems.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			GameObject obj = Instantiate(copyResItem) as GameObject;
			obj.transform.parent = copyResItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyResItem.transform.localPosition + new Vector3(resSize.x * (i % resColumn), -resSize.y * (i / resColumn), 0);
			// true includes inactive children, so the hidden Remove button gets the index tag as
			// well as the add button.
			foreach (NGUIButtonEvent buttonEvent in obj.GetComponentsInChildren<NGUIButtonEvent>(true))
			{
				buttonEvent.Tag = i.ToString();
			}
			obj.GetComponentInChildren<DynamicTexture>().SetTexture(list[i].itemIcon);
			obj.transform.FindChild("Bg").GetComponent<UISprite>().spriteName = list[i].itemBg;
			obj.transform.FindChild("Fragment").gameObject.SetActive(list[i].isFragment);
			obj.transform.FindChild("Up").gameObject.SetActive(list[i].isUp);
			resItems.Add(obj);
			// Every cell starts unselected, with its Remove button hidden.
			SetResItemState(i, list[i].numb, false);
		}
		// Rows are rounded up: 13 items in 6 columns give (13 + 5) / 6 = 3 rows, so 270 with
		// 90-high cells.
		resPanel.SetBottomByObjsTotalLength(resSize.y * ((list.Count + resColumn - 1) / resColumn));
	}

	/// <summary>
	/// numb is "left/owned"; a selected cell shows its remove button.
	/// </summary>
	public void SetResItemState(int index, string numb, bool isSelect)
	{
		Transform item = resItems[index].transform;
		item.FindChild("Num").GetComponent<UILabel>().text = numb;
		item.FindChild("Remove").gameObject.SetActive(isSelect);
	}

	public void ShowSelectInfo(string itemName, string itemIcon, string itemBg, float slider, string exp, bool isHighest, string itemPositionDes, int id, string nextItemName, string nextItemBg, string nextItemIcon)
	{
		for (int i = 0; i < tagList.Count; i++)
		{
			// id is a tag index, and an id out of range leaves every tag unmarked.
			tagList[i].SelectTra.SetActive(i == id);
		}
		NameLab.text = itemName;
		Icon.SetTexture(itemIcon);
		IconBg.spriteName = itemBg;
		PositionLab.text = itemPositionDes;
		HighestTra.SetActive(isHighest);
		ShowNextEquipInfo(nextItemName, nextItemIcon, nextItemBg);
		// Cost and the added-exp label are reset here, so a new selection starts without a
		// preview.
		SetBaseBarChangeOver(slider, exp);
	}

	public void ShowNextEquipInfo(string nextItemName, string nextItemIcon, string nextItemBg)
	{
		NextNameLab.text = nextItemName;
		NextIcon.SetTexture(nextItemIcon);
		NextIconBg.spriteName = nextItemBg;
	}

	/// <summary>
	/// The bar with the exp of the selected items added, and what refining them costs.
	/// </summary>
	public void SetBaseBarChange(float slider, int cost, string exp, int addExp)
	{
		ExpBar.value = slider;
		ExpLab.text = exp;
		CostLab.text = cost.ToString();
		// An addExp of 50 shows "+50"; the bar and exp text are expected to include it already.
		AddExpLab.text = "+" + addExp;
	}

	public void SetBaseBarChangeOver(float slider, string exp)
	{
		ExpBar.value = slider;
		ExpLab.text = exp;
		CostLab.text = "0";
		AddExpLab.text = string.Empty;
	}
}
