/*
 * Sets a title and a body text, and makes the background sprite tall enough for the body so
 * callers can lay out by its height.
 */
using UnityEngine;

public class JPTreasureShowDescribeItem : MonoBehaviour {
	
	[SerializeField] private UILabel titleLab;
	[SerializeField] private UISprite bg;
	[SerializeField] private UILabel content;
	
	public void SetTitle(string title)
	{
		titleLab.text = title;
	}
	public void SetContent(string text)
	{
		content.text = text;
		// The background is 50 units taller than the label: a 120-high label gives 170.
		bg.height = content.height + 50;
	}
	public int GetHeight()
	{
		return bg.height;
	}
}
