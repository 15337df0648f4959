/*
 * Shows one effect entry inside an effect category. SetInfo writes the effect id into the button
 * Tag and shows the name and icon. Dragging is forwarded to the panel controller so the list
 * scrolls. A click moves the shared highlight onto this entry. The entry's data comes from
 * ProfileEffectUIInfo, whose Tag holds a label, a type and a list of Items.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileEffectItem : MonoBehaviour {
	
	public DynamicTexture iconSpr;
	public UILabel nameLab;
	public NGUIButtonEvent buttonEvent;
	public UIPanelController panelCol;
	
	public Transform clickEffectTra; // 触碰特效
	public void SetInfo(ProfileEffectUIInfo.Item itemInfo)
	{
		buttonEvent.Tag = itemInfo.effectId.ToString();
		nameLab.text = itemInfo.itemLabel;
		nameLab.transform.localScale = Vector3.one;
		iconSpr.SetTexture(itemInfo.resName);
		iconSpr.transform.localScale = Vector3.one;
		
		buttonEvent.Tag = itemInfo.effectId.ToString();
	}
	// 拖拽
	void OnDrag( Vector2 delta )
	{
		panelCol.OnDrag(delta);
	}
	
	private void OnClick()
	{
		// Reparenting before setting the world position keeps the highlight attached to this
		// entry; depth 5 draws its sprite above the entry.
		clickEffectTra.transform.parent = transform;
		clickEffectTra.GetComponentInChildren<UISprite>().depth = 5;
		clickEffectTra.position = this.gameObject.transform.position;
		clickEffectTra.localScale = Vector3.one;
	}
}


public class ProfileEffectUIInfo // 特效显示传递数据封装类
{
	public class Tag
	{
		public string tagLabel; // 该分类类型名称
		public int type; // 类型
		public List<Item> itemList;
	}
	public class Item
	{
		public int effectId; // 特效EffectId
		public string itemLabel; // 特效名字
		public string resName; // 特效图标资源
	}
}
