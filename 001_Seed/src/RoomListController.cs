using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The room list: groups of groupSize slots in two columns, one below the other; when the list
/// stops at its bottom it asks for the next page.
/// </summary>
public class RoomListController : MonoBehaviour
{
	public static RoomListController Instance = null;

	public GameObject CopyItem;
	public UIPanelController uiPanelController;
	public int groupSize = 8;
	public Vector2 itemSize = new Vector2(400, 85);
	public RequestNewPage requestNewPage;
	public ClickRoomItem clickRoomItem;
	public Dictionary<int, RoomItemController[]> RoomList = new Dictionary<int, RoomItemController[]>();

	void Awake()
	{
		Instance = this;
		CopyItem.transform.localScale = Vector3.zero;
		uiPanelController.finishEventCallBack = OnScrollEnd;
	}

	public void Reset()
	{
		foreach (RoomItemController[] group in RoomList.Values)
		{
			foreach (RoomItemController item in group)
			{
				Destroy(item.gameObject);
			}
		}
		RoomList.Clear();
		uiPanelController.trans.localPosition = Vector3.zero;
		uiPanelController.bottom = 0;
	}

	/// <summary>
	/// Adds a group of empty (hidden) slots.
	/// </summary>
	public void CreateGroup()
	{
		RoomItemController[] group = new RoomItemController[groupSize];
		for (int i = 0; i < groupSize; i++)
		{
			int n = RoomList.Count * groupSize + i;
			GameObject obj = Instantiate(CopyItem) as GameObject;
			obj.transform.parent = uiPanelController.trans;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3((n % 2 - 0.5f) * itemSize.x, -(n / 2) * itemSize.y, 0);
			group[i] = obj.GetComponent<RoomItemController>();
			group[i].RoomId = string.Empty;
		}
		RoomList.Add(RoomList.Count, group);
		uiPanelController.SetBottomByObjsTotalLength(RoomList.Count * groupSize / 2 * itemSize.y);
	}

	public void OnDrag(Vector2 delta)
	{
		uiPanelController.OnDrag(delta);
	}

	private void OnScrollEnd()
	{
		if (uiPanelController.trans.localPosition.y >= uiPanelController.bottom && requestNewPage != null)
		{
			requestNewPage();
		}
	}
}
