/*
 * Drives one collapsible effect category. SetInfo clones one entry per item into itemTra, 90 units
 * apart, and starts collapsed with the template hidden. A click hides the shared highlight, flips
 * the expanded state and asks Profile.Instance to restack all categories using BaseSpacing or
 * Spacing.
 */
using UnityEngine;

public class ProfileEffectTagItem : MonoBehaviour {
	
	public UILabel titleLab;
	
	public Transform itemTra;
	
	public GameObject copyItem;
	
	public UIPanelController panelCol;
	
	public Transform plusTra;
	
	public Transform minusTra;
	
	public Transform clickEffectTra; // 触碰特效
	
	private bool stateFlag;
	
	private float baseSpacing = 45;
	/// <summary>
	/// Starts equal to baseSpacing and grows by 90 per item in SetInfo. With 3 items it becomes
	/// 315, which is the height used when expanded.
	/// </summary>
	private float spacing = 45;
	
	public float BaseSpacing
	{
		get
		{
			return baseSpacing;
		}
	}
	
	public float Spacing
	{
		get
		{
			return spacing;
		}
	}
	
	public void SetInfo(ProfileEffectUIInfo.Tag tagInfo)
	{
		minusTra.localScale = Vector3.zero;
		titleLab.text = tagInfo.tagLabel;
		for(int i = 0; i < tagInfo.itemList.Count; i ++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = itemTra;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(0,i * -90,0);
			
			spacing += 90;
			
			ProfileEffectItem item = obj.GetComponent<ProfileEffectItem>();
			item.SetInfo(tagInfo.itemList[i]);
		}
		itemTra.localScale = Vector3.zero;
		
		stateFlag = false;
		copyItem.transform.localScale = Vector3.zero;
	}
	
	public bool StateFlag
	{
		get 
		{
			return stateFlag;
		}
	}
	
	
	// 设置下属特效项的开启、关闭状态
	private void SetItemState()
	{
		// A true flag means the category is currently expanded, so this branch collapses it before
		// the flag is inverted.
		if(stateFlag == true)
		{
			itemTra.localScale = Vector3.zero;
			plusTra.localScale = Vector3.one;
			minusTra.localScale = Vector3.zero;
		}
		else
		{
			itemTra.localScale = Vector3.one;
			plusTra.localScale = Vector3.zero;
			minusTra.localScale = Vector3.one;
		}
		stateFlag = !stateFlag;
	}
	
	// 点击
	private void OnClick()
	{
		clickEffectTra.localScale = Vector3.zero;
		SetItemState();
		Profile.Instance.UpdateAllEffect();
	}
	// 拖拽
	void OnDrag( Vector2 delta )
	{
		panelCol.OnDrag(delta);
	}
}
