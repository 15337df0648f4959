using UnityEngine;

/// <summary>
/// A row of tabs of which one is checked at a time.
/// </summary>
public class UITapGroup : MonoBehaviour
{
	public UITapGroupItem[] Items;

	void Awake()
	{
		for (int i = 0; i < Items.Length; i++)
		{
			Items[i].group = this;
		}
	}

	/// <summary>
	/// Unchecks every tab but item.
	/// </summary>
	public void OnSwitchLab(UITapGroupItem item)
	{
		for (int i = 0; i < Items.Length; i++)
		{
			if (Items[i] != item)
			{
				Items[i].OnActive(false);
			}
		}
	}

	/// <summary>
	/// Index of the checked tab, -1 if none is.
	/// </summary>
	public int GetCurrentTab()
	{
		for (int i = 0; i < Items.Length; i++)
		{
			if (Items[i].isChecked)
			{
				return i;
			}
		}
		return -1;
	}
}
