/*
 * One chat channel tab. SetInfo writes the name into every label and stores the id both as type
 * and as the button tag. Select shows the active or the inactive visual, by scale, according to
 * whether the given id matches.
 */
using Seed;
using UnityEngine;

public class ChatTag : MonoBehaviour
{
	public Transform activeTra;
	public Transform DisActiveTra;
	public int type;
	public NGUIButtonEvent buttonEvent;
	public UILabel[] tagNameLab = new UILabel[2];

	public void SetInfo(string name,int typeId)
	{
		for(int i = 0; i < tagNameLab.Length;i ++)
		{
			tagNameLab[i].text = name;
		}
		type = typeId;
		buttonEvent.Tag = typeId.ToString();
	}

	public void Select(int typeId)
	{
		if(type == typeId)
		{
			activeTra.localScale = Vector3.one;
			DisActiveTra.localScale = Vector3.zero;
		}else
		{
			activeTra.localScale = Vector3.zero;
			DisActiveTra.localScale = Vector3.one;
		}
	}
}
