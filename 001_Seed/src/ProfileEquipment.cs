/*
 * Awake publishes the singleton and lays out six slots cloned from CopyItem in two columns, then
 * deactivates the template. Even i goes to x = -FrameWidth and odd i to +FrameWidth, with rows
 * stepping down by FrameHeight. For example, i = 3 gives x = 100 and y = -90. Each slot's button
 * Tag is its index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileEquipment : MonoBehaviour {
	
	public static ProfileEquipment Instance = null;
	
	public GameObject CopyItem;
	
	public List<ProfileEquipmentItem> EquipmentItems = new List<ProfileEquipmentItem>();
	
	
	public float FrameWidth = 100;
	public float FrameHeight = 50;
	// Use this for initialization
	void Awake () {
		Instance = this;
		for(int i = 0; i < 6; i ++)
		{
			GameObject obj = Instantiate(CopyItem) as GameObject;
			obj.transform.parent = CopyItem.transform.parent;
			obj.transform.localScale = new Vector3(1,1,1);
			obj.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
			
			float x = -FrameWidth;
			if(i % 2 == 1)
			{
				x = FrameWidth;
			}
			float y = -FrameHeight * (i / 2) - 40;
			obj.transform.localPosition = new Vector3(x,y,0);
			ProfileEquipmentItem item = obj.GetComponent<ProfileEquipmentItem>();
			EquipmentItems.Add(item);
		}
		
		CopyItem.gameObject.SetActive(false);
	}
}
