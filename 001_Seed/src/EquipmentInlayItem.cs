using UnityEngine;

/// <summary>
/// A socket of the selected gear: the jewel in it (ItemId -1 when empty), its props, and the
/// chain of a locked socket.
/// </summary>
public class EquipmentInlayItem : MonoBehaviour
{
	public int ItemId = -1;
	public DynamicTexture Icon;
	public UISprite bg;
	public UISprite chain;
	public UILabel[] PropLab = new UILabel[2];
	public Transform upTra;			//the jewel can be upgraded
	public Transform addTra;		//a fitting jewel is in the bag

	public void SetIcon(string icon)
	{
		Icon.SetTexture(icon);
	}

	public void SetLock(bool isLock)
	{
		chain.enabled = isLock;
	}

	public void SetType(string type)
	{
		bg.spriteName = type;
	}

	public void SetProp(string prop, string prop1, bool hasJewel)
	{
		PropLab[0].text = prop;
		PropLab[1].text = prop1;
	}

	public void SetIsUp(bool canUp, bool canAdd)
	{
		upTra.localScale = canUp ? Vector3.one : Vector3.zero;
		addTra.localScale = canAdd ? Vector3.one : Vector3.zero;
	}
}
