/*
 * Equipment slot that toggles its highlight and add overlays and forwards drags to the panel
 * controller for scrolling.
 */
using UnityEngine;

public class PetEquipmentItem : MonoBehaviour {

	public DynamicTexture Icon;
	public UISprite bg;
	public UISprite upBg;
	public UISprite addBg;
	public UIPanelController PanelController;
	
	void OnDrag(Vector2 delta)
	{
		
		PanelController.OnDrag(delta);
	}
	
	public void SetUp(bool isUp)
	{
		upBg.enabled = isUp;
	}
	
	public void SetAdd(bool isAdd)
	{
		addBg.enabled = isAdd;
	}
}
