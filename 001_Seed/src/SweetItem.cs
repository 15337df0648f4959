using UnityEngine;

/// <summary>
/// An item of the sweet exchange; its tag is set by the frame.
/// </summary>
public class SweetItem : MonoBehaviour
{
	public DynamicTexture icon;
	public UISprite bg;
	public UILabel itemNum;
	public NGUIButtonEvent itemEvent;
}
