using UnityEngine;

/// <summary>
/// One prize of the lottery wheel; Lottery fills its widgets.
/// </summary>
public class LotteryItem : MonoBehaviour
{
	public int id;
	public UILabel itemname;
	public DynamicTexture icon;
	public UILabel num;
	public UISprite bg;
	public UISprite chipTag;	//fragment mark
}
