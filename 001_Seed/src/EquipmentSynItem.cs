using UnityEngine;

/// <summary>
/// A gem kind of the synthesise tab; a click sends its type.
/// </summary>
public class EquipmentSynItem : MonoBehaviour
{
	public DynamicTexture Icon;
	public UILabel NameLab;
	public int type;

	public void SetIcon(string icon)
	{
		Icon.SetTexture(icon);
	}

	public void SetName(string name)
	{
		NameLab.text = name;
	}

	void OnClick()
	{
		Seed.App.game.guiMgr.sendEvnet("Equipment_ClickSynItem", type.ToString());
	}
}
