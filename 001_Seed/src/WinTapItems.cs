using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scrolling column of WinTap tabs, cloned from CopyItem.
/// </summary>
public class WinTapItems : MonoBehaviour
{
	public GameObject CopyItem;
	public UIPanelController PanelCtrl;
	public float itemHeight = 100;

	public List<UIWinTapItem> winTapItemList = new List<UIWinTapItem>();

	void Awake()
	{
		CopyItem.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Replaces the tabs with count new ones, top to bottom.
	/// </summary>
	public void CreateItem(int count)
	{
		for (int i = 0; i < winTapItemList.Count; i++)
		{
			Destroy(winTapItemList[i].gameObject);
		}
		winTapItemList.Clear();
		PanelCtrl.bottom = 0;

		for (int i = 0; i < count; i++)
		{
			GameObject go = Instantiate(CopyItem) as GameObject;
			go.transform.parent = PanelCtrl.trans;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = new Vector3(0, -itemHeight * i, 0);
			winTapItemList.Add(go.GetComponent<UIWinTapItem>());
		}
		PanelCtrl.SetBottomByObjsTotalLength(itemHeight * count);
	}
}
