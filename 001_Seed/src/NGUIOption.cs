using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Label that steps left or right through options and skips locked ones. moveleft and moveright run
/// after each step.
/// </summary>
public class NGUIOption : MonoBehaviour 
{
	public UILabel label;
	
	public string[] DefaultOptions = new string[0];
	
	private int showIndex;
	
	public class OptionItem	
	{
		public string name = string.Empty;
		public bool islock = false;
	}
	
	public List< OptionItem > Options = new List<OptionItem>();
	
	public Move moveleft;

	public Move moveright;
	
	public void AddItem(string name, bool islock = false)
	{
		OptionItem item = new OptionItem();
		item.name = name;
		item.islock = islock;
		Options.Add(item);
	}
	
	/// <summary>
	/// Out-of-range indexes are ignored, so the shown index and text stay as they were.
	/// </summary>
	public void ShowItem(int index = 0)
	{
		if(index < Options.Count && index >= 0)
		{
			label.text = Options[index].name;
			showIndex = index;
		}
	}
	
	public void LockItem(int index, bool islock)
	{
		if(index < Options.Count && index >= 0)
		{
			Options[index].islock = islock;
		}
	}
	
	public void LockAllItems()
	{
		foreach(OptionItem item in Options)
		{
			item.islock = true;
		}
	}
	
	public int GetItemIndex()
	{
		return showIndex;
	}
	
	// Use this for initialization
	void Awake () 
	{
		foreach(string tempstr in DefaultOptions)
		{
			AddItem(tempstr,false);
		}
		// An empty list leaves the label unchanged and showIndex at 0.
		ShowItem();
	}
	
	public void MoveLeft()
	{
        int index = showIndex - 1;
        // Wraps around, skipping locked entries. If every option is locked, or the list is empty,
        // this loop never ends.
        while (true)
        {
            if (index < 0) index = Options.Count - 1;
            if (!Options[index].islock) break;
            index--;
        }
        ShowItem(index);
		
		
		if( moveleft != null)
			moveleft(this);
	}
	
	public void MoveRight()
	{
        int index = showIndex + 1;
        while (true)
        {
            if (index > Options.Count - 1) index = 0;
            if (!Options[index].islock) break;
            index++;
        }
        ShowItem(index);
		
		if( moveright != null)
			moveright(this);
	}
}
