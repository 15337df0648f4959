/*
 * Holds the widgets for one equipment slot, all wired in the inspector.
 */
using UnityEngine;

public class ProfileEquipmentItem : MonoBehaviour {
	
	public int Id;
	public DynamicTexture Icon;
	public UISprite bg;
	public UISprite Cover;
	public UILabel Level;
	public UILabel GoldLv;
	public UISprite[] devour = new UISprite[5];
	public Transform[] effect = new Transform[4];
}
