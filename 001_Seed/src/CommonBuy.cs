/*
 * A purchase dialog that fills its title and text and stores a tag on its button; the latest
 * awakened instance is reachable statically.
 */
using UnityEngine;

public class CommonBuy : MonoBehaviour 
{
	public static CommonBuy Instance = null;
	public UILabel Title;
	public UILabel Text;
	public NGUIButtonEvent btnEvent;

	void Awake()
	{
		Instance = this;
	}

	public void SetInfo(string title, string text, string tag)
	{
		Title.text = title;
		Text.text = text;
		btnEvent.Tag = tag;
	}
}
