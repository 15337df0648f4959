/*
 * One equipment row. Setters write the name, owner, icon and quality background; SetStatus swaps
 * the wear and undress buttons; drags are forwarded to the panel controller so scrolling works
 * over the row. InitDealEventId must be called after ItemID is set, since it copies the id into
 * the tags of the row and both buttons.
 */
using UnityEngine;

public class PetEquipItem : MonoBehaviour {

	public DynamicTexture Icon;
	public UISprite qulity;
	public UIPanelController PanelController;
	public Transform UndressBtnTran;
	public Transform WearBtnTran;
	public Transform ownTran;
	public UISprite upBg;
	public UILabel equipName;
	public UILabel ownName;
	public int ItemID = -1;
	
	public string Name
	{
		set{
			equipName.text = value;
		}
	}
	
	public string OwnName
	{
		set{
			ownName.text = value;
		}
	}
	
	public void SetIconBg(string icon)
	{
		qulity.spriteName = icon;
	}
	
	public void SetIcon(string icon)
	{
		Icon.SetTexture(icon);
	}
	
	public void SetUp(bool isUp)
	{
		upBg.enabled = isUp;
	}
	
	/// <summary>
	/// Status 1 shows wear and status 2 shows undress; any other value leaves both buttons as they
	/// were.
	/// </summary>
	public void SetStatus(int status)
	{
		if(status == 1)
		{
			WearBtnTran.localScale = Vector3.one;
			UndressBtnTran.localScale = Vector3.zero;
		}
		if(status == 2)
		{
			WearBtnTran.localScale = Vector3.zero;
			UndressBtnTran.localScale = Vector3.one;
		}
	}
	
	public void SetOwn(bool isOwn)
	{
		if(isOwn)
		{
			ownTran.localScale = Vector3.one;
		}
		else
		{
			ownTran.localScale = Vector3.zero;
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		
		PanelController.OnDrag(delta);
	}
	
	public void InitDealEventId()
	{
		this.transform.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
		UndressBtnTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
		WearBtnTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
	}
}
