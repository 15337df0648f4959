/*
 * Shows one won reward, setting its icon texture, number, name and background sprite together in
 * SetReward through the last instance that awoke.
 */
using UnityEngine;

/// <summary>
/// The reward won in the sweet exchange.
/// </summary>
public class SweetReward : MonoBehaviour
{
	public static SweetReward instance = null;

	public DynamicTexture rewardIcon;
	public UISprite rewardBg;
	public UILabel rewardNum;
	public UILabel rewardName;

	void Awake()
	{
		instance = this;
	}

	public void SetReward(string icon, string num, string name, string bg)
	{
		rewardIcon.SetTexture(icon);
		rewardNum.text = num;
		rewardName.text = name;
		rewardBg.spriteName = bg;
	}
}
