/*
 * One activity tag: shows its name and icon, stores its index as the button tag, toggles its
 * highlight by scale and forwards drags to the activity column so the list scrolls.
 */
using UnityEngine;

public class MyGuildActivityTag : MonoBehaviour {
	public UILabel  nameLab;
	public UISprite iconSpr;
	public Transform selectTra;

	public NGUIButtonEvent buttonEvent; 
	public void SetInfo(MyGuildUIInfo.ActivityTag data)
	{
		nameLab.text = data.name;
		iconSpr.spriteName = data.icon;
		buttonEvent.Tag = "" + data.index;
	}

	void OnDrag (Vector2 delta)
	{
		MyGuildActivity.Instance.tagCol.OnDrag (delta);
	}

	public void IsSelect(bool flag)
	{
		if(flag)
		{
			selectTra.localScale = Vector3.one;
		}
		else
		{
			selectTra.localScale = Vector3.zero;
		}

	}
}
