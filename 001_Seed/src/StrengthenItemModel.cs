/*
 * Builds the tabs from a list of ItemTabInfo by cloning a hidden template tab side by side;
 * AddItem then clones a hidden template row into a tab's list, stacking the rows downward.
 * InitItemTabs must run first, because AddItem uses both the tab objects and that same ItemTabInfo
 * list, whose item count gives the next row's position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// "I want to be stronger": a tab per topic, each a UITapGroupItem whose checked part holds the
/// list of its items; an item's button tag is its tag.
/// </summary>
public class StrengthenItemModel : MonoBehaviour
{
	public class ItemInfo
	{
		public int id;
		public string name = string.Empty;
		public string description = string.Empty;
		public string iconName = string.Empty;
		public string tag = string.Empty;
	}

	public class ItemTabInfo
	{
		public int id;
		public string tabName = string.Empty;
		public List<ItemInfo> items = new List<ItemInfo>();
	}

	public static StrengthenItemModel Instance = null;

	public UITapGroup tapGroup;
	public GameObject copyTab;
	public int tabWidth = 150;
	public GameObject copyItem;
	public int rowHeight = 100;

	private List<ItemTabInfo> tabs;

	void Awake()
	{
		Instance = this;
		// The templates are hidden by zero scale rather than switched off, so their clones start
		// active and only need scale one.
		copyTab.transform.localScale = Vector3.zero;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void InitItemTabs(List<ItemTabInfo> list)
	{
		tabs = list;
		tapGroup.Items = new UITapGroupItem[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			GameObject obj = Instantiate(copyTab) as GameObject;
			obj.transform.parent = copyTab.transform.parent;
			obj.transform.localScale = Vector3.one;
			// With tabWidth 150 the third tab (i = 2) lies 300 to the right of the template.
			obj.transform.localPosition = copyTab.transform.localPosition + new Vector3(tabWidth * i, 0, 0);
			UITapGroupItem tab = obj.GetComponent<UITapGroupItem>();
			tab.group = tapGroup;
			tab.activeLab.text = list[i].tabName;
			tab.disActiveLab.text = list[i].tabName;
			// Only the first tab starts checked.
			tab.isChecked = i == 0;
			tapGroup.Items[i] = tab;
		}
	}

	public void AddItem(int tabIndex, ItemInfo info)
	{
		// The row is parented under the checked part of the tab.
		Transform list = tapGroup.Items[tabIndex].ActiveTap;
		GameObject obj = Instantiate(copyItem) as GameObject;
		obj.transform.parent = list;
		obj.transform.localScale = Vector3.one;
		// The row goes below the rows already in that tab: with rowHeight 100 and two items
		// listed, y is -200. The info is added only afterwards, so the count covers the earlier
		// rows, including any that were already in the ItemTabInfo passed to InitItemTabs.
		obj.transform.localPosition = new Vector3(0, -rowHeight * tabs[tabIndex].items.Count, 0);
		obj.GetComponent<NGUIButtonEvent>().Tag = info.tag;
		obj.GetComponentInChildren<DynamicTexture>().SetTexture(info.iconName);
		obj.transform.FindChild("Name").GetComponent<UILabel>().text = info.name;
		obj.transform.FindChild("Description").GetComponent<UILabel>().text = info.description;
		tabs[tabIndex].items.Add(info);
	}
}
