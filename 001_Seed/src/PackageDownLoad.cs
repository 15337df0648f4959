/*
 * Lays out a row of package reward items. Each AddPackageItem call clones the hidden CopyItem 104
 * units to the right of the previous one and sets its icon, count, quality background and effect.
 * It also tags the button with "itemid,itemType". Items are keyed by insertion index, so
 * GetItemByIndex returns them in the order they were added.
 */
using UnityEngine;
using System.Collections.Generic;

public class PackageDownLoad : MonoBehaviour 
{
	public GameObject CopyItem;
	public DynamicTexture playericon;
	public UILabel label;
	public UILabel label1;

	public NGUIButtonEvent downloadevt;

	public static PackageDownLoad Instance = null;

	/// <summary>
	/// Horizontal spacing between items, set to 104 in Awake.
	/// </summary>
	private int offsetX;

	/// <summary>
	/// Keys run from 0 to Count - 1 in the order items were added.
	/// </summary>
	Dictionary<int,PackageItem> PackageItemlist = new Dictionary<int, PackageItem>();

	void Awake()
	{
		Instance = this;
		offsetX = 104;
		CopyItem.transform.localScale = Vector3.zero;
	}

	void Start () 
	{
		if(playericon != null)
		{
			playericon.SetTexture("guide_charactor");
		}
	}

	public void AddPackageItem(string icon,string count,int quality, int itemid = 0, int itemType = 0)
	{
		int index = PackageItemlist.Count;

		float posx;
		GameObject newGo = Instantiate(CopyItem) as GameObject;
		newGo.transform.parent = CopyItem.transform.parent;
		newGo.transform.localScale = new Vector3(1,1,1);
		// The third item (index 2) sits at the template's x + 208.
		posx = CopyItem.transform.localPosition.x + (index) * offsetX;
		newGo.transform.localPosition = new Vector3(posx,CopyItem.transform.localPosition.y,0);

		PackageItem item = newGo.GetComponent<PackageItem>();
		item.id = index;
		item.itemid = itemid;
		item.icon.SetTexture(icon);
		item.count.text = count;
		
		item.SetQuality(quality);
		item.SetEffect(GetEffectIndex(quality));
        NGUIButtonEvent eventTip = newGo.GetComponent<NGUIButtonEvent>();
        // itemid 12 with type 3 gives the tag "12,3".
        eventTip.Tag = itemid.ToString() + "," + itemType.ToString();

		PackageItemlist.Add(index,item);
	}

	public PackageItem GetItemByIndex(int index)
    {
		// Since keys are 0 to Count - 1, a non-negative index below Count is always present.
		if(index < PackageItemlist.Count)
		return PackageItemlist[index];

		return null;
	}

	public int GetEffectIndex(int quality)
	{
		int index = 0;
		// Maps the quality to a slot in PackageItem.effect. Normal, green and unrecognised values
		// all share slot 0.
		switch( ( EquipmentCommon.EquipQuality_E )quality )
		{
		case EquipmentCommon.EquipQuality_E.normal:
			index = 0;
			break;
		case EquipmentCommon.EquipQuality_E.green:
			index = 0;
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			index = 4;
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			index = 3;
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			index = 2;
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			index = 1;
			break;
		default:
			index = 0;
			break;
		}
		
		return index;
	}

	void Update () 
	{
	
	}
}
