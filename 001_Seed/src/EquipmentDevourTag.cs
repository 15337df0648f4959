using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A gear tag of the refine tab: the gear, its strengthen level and its refine marks. The tag of
/// its button is its index.
/// </summary>
public class EquipmentDevourTag : MonoBehaviour
{
	public UILabel NameLab;
	public UISprite Bg;
	public DynamicTexture Icon;
	public UILabel StrengthLvLab;
	public UISprite[] DevourSpr;
	public GameObject SelectTra;
	public NGUIButtonEvent buttonEvent;

	public void SetBase(string name, string bg, string icon, int index)
	{
		NameLab.text = name;
		Bg.spriteName = bg;
		Icon.SetTexture(icon);
		buttonEvent.Tag = index.ToString();
	}

	public void SetDevour(List<string> devourNameList)
	{
		for (int i = 0; i < DevourSpr.Length; i++)
		{
			DevourSpr[i].spriteName = i < devourNameList.Count ? devourNameList[i] : string.Empty;
		}
	}
}
