using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sprite groups in a row that slides, at mMoveSpeed, to center the selected group. A group's
/// button carries its id.
/// </summary>
public class JinglingDrag : MonoBehaviour
{
	public static JinglingDrag Instance = null;

	public GameObject copyItem;
	public Transform content;
	public int itemWidth = 150;
	public float mMoveSpeed = 1f;

	private Dictionary<int, GameObject> items = new Dictionary<int, GameObject>();
	private Vector3 target;
	private string notifyGroup;

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
		target = content.localPosition;
	}

	void Update()
	{
		if (notifyGroup != null)
		{
			Seed.App.game.guiMgr.sendEvnet("Jingling_Tun", notifyGroup);
			notifyGroup = null;
		}
		content.localPosition = Vector3.Lerp(content.localPosition, target, Mathf.Clamp01(mMoveSpeed * Time.deltaTime));
	}

	public void AddItem(int groupId, string icon)
	{
		GameObject obj = Instantiate(copyItem) as GameObject;
		obj.transform.parent = content;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = new Vector3(itemWidth * items.Count, 0, 0);
		obj.GetComponentInChildren<NGUIButtonEvent>().Tag = groupId.ToString();
		obj.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
		items[groupId] = obj;
	}

	public void UpdateGroupPic(int groupId, string bg)
	{
		items[groupId].transform.FindChild("Bg").GetComponent<UISprite>().spriteName = bg;
	}

	/// <summary>
	/// Slides to the group; with notify the frame is told on the next frame, as a click on it would (the page's
	/// response builds the row while its connecting state still drops events).
	/// </summary>
	public void SelectGroup(int groupId, bool notify)
	{
		if (items.ContainsKey(groupId))
		{
			target = new Vector3(-items[groupId].transform.localPosition.x, content.localPosition.y, content.localPosition.z);
		}
		if (notify)
		{
			notifyGroup = groupId.ToString();
		}
	}
}
