/*
 * One equipment entry in a scrolling list. It sets the icon, name, rarity frame and background,
 * and stores the equipment id on its button.
 */
using UnityEngine;

public class JPTreasureShowEquipItem : MonoBehaviour {

	[SerializeField] private DynamicTexture equipIcon;
	[SerializeField] private UILabel equipName;
	[SerializeField] private UISprite equipRare;
	[SerializeField] private UISprite equipBg;
	[SerializeField] private NGUIButtonEvent clickEvent;
	[SerializeField]private ScrollViewController controller;
	public int index;
	public void OnDrag(Vector2 delta){
		// Drags on the entry are passed to the list's ScrollViewController, so dragging over the
		// entry still scrolls the list.
		controller.OnDrag(delta);
	}
	public void SetEquipIcon(string icon){
		equipIcon.SetTexture(icon);
	}
	public void SetEquipName(string name){
		equipName.text = name;
	}
	public void SetEquipRare(int quality, bool isEquip){
		// The sprite name comes from the quality number, so quality 3 gives "icon_rare3".
		equipRare.spriteName = "icon_rare" + quality;
	}
	public void SetEquipBg(string bg){
		equipBg.spriteName = bg;
	}
	public void SetEquipId(int id){
		// The id is stored as a string on the button event's Tag.
		clickEvent.Tag = id.ToString();
	}		
}
