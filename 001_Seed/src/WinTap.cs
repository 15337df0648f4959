using UnityEngine;

/// <summary>
/// The left-hand tab bar shared by the task, pet, recharge and wing screens. The frame creates the
/// tabs, then fills each one by index.
/// </summary>
public class WinTap : MonoBehaviour
{
	public static WinTap Instance;

	public WinTapItems winTapItems;

	void Awake()
	{
		Instance = this;
	}

	public void CreateItem(int count)
	{
		winTapItems.CreateItem(count);
	}

	public UIWinTapItem GetTapItem(int index)
	{
		return winTapItems.winTapItemList[index];
	}

	/// <summary>
	/// lockLv is not used here: each tab's handler checks the level itself.
	/// </summary>
	public void SetTapItemInfo(int index, string eventName, string text, string icon, int lockLv)
	{
		UIWinTapItem item = GetTapItem(index);
		item.button.EventName = eventName;
		item.title.text = text;
		item.icon.SetTexture(icon);
	}

	public void SetLock(int index, bool isLock, string lockText)
	{
		UIWinTapItem item = GetTapItem(index);
		item.lockTra.localScale = isLock ? Vector3.one : Vector3.zero;
		item.lockLab.text = lockText;
	}

	public void SetEffect(int index, bool show)
	{
		GetTapItem(index).effectTra.localScale = show ? Vector3.one : Vector3.zero;
	}

	/// <summary>
	/// Marks the tab at index as the open one.
	/// </summary>
	public void OnActive(int index)
	{
		for (int i = 0; i < winTapItems.winTapItemList.Count; i++)
		{
			winTapItems.winTapItemList[i].activeTra.localScale = i == index ? Vector3.one : Vector3.zero;
		}
	}
}
