using UnityEngine;

/// <summary>
/// One tab of a UITapGroup. A press checks it, unchecks the others and sends EventName with
/// ItemId as the message; a locked tab (OpenLv set) only sends OpenLv.
/// </summary>
public class UITapGroupItem : MonoBehaviour
{
	public string EventName = string.Empty;
	public string ItemId = string.Empty;
	public string OpenLv = string.Empty;	//level that opens the tab
	public Transform ActiveTap;			//shown while checked
	public Transform DisActiveTap;		//shown while unchecked
	public UILabel activeLab;
	public UILabel disActiveLab;
	public UISprite Effect;

	internal UITapGroup group;
	private bool mChecked = false;
	private bool pressed = false;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			mChecked = value;
			ActiveTap.localScale = value ? Vector3.one : Vector3.zero;
			DisActiveTap.localScale = value ? Vector3.zero : Vector3.one;
		}
	}

	public void OnActive(bool active)
	{
		isChecked = active;
	}

	public void DoPress()
	{
		// A locked tab stays as it is and sends the level that opens it instead.
		if (!string.IsNullOrEmpty(OpenLv))
		{
			Seed.App.game.guiMgr.sendEvnet(EventName, OpenLv);
			return;
		}
		OnActive(true);
		if (group != null)
		{
			group.OnSwitchLab(this);
		}
		pressed = true;
	}

	// The press is sent in the next frame: a screen that presses its tab as it opens from a reply (the profile on its
	// fashion tab) does so while the reply's connecting wait still holds events back.
	void Update()
	{
		if (pressed)
		{
			pressed = false;
			Seed.App.game.guiMgr.sendEvnet(EventName, ItemId);
		}
	}

	/// <summary>
	/// A disabled tab ignores touches.
	/// </summary>
	public void Enable(bool enable)
	{
		GetComponent<BoxCollider>().enabled = enable;
	}

	void OnClick()
	{
		DoPress();
	}
}
