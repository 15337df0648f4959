using UnityEngine;

/// <summary>
/// A rival of the wanted list; its button carries the rival's role id.
/// </summary>
public class WantedListVivalItem : MonoBehaviour
{
	public long roleId;
	public UISprite icon;
	public UILabel nameLab;
	public UILabel rankLab;
	public UILabel levelLab;
	public Transform VipTrans;
	public NGUIButtonEvent buttonEvent;
}
