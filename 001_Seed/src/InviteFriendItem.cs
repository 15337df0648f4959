using UnityEngine;

/// <summary>
/// A friend to invite; the invite button carries the role id.
/// </summary>
public class InviteFriendItem : MonoBehaviour
{
	public long roleId;
	public UISprite vip;
	public UISprite icon;
	public UILabel nameLab;
	public UILabel battleLab;
	public UILabel levelLab;
	public NGUIButtonEvent InviteButton;
}
