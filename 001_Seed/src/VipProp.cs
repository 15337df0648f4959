using UnityEngine;

/// <summary>
/// The VIP level now and next, the exp toward the next one, and the pack's claim button.
/// </summary>
public class VipProp : MonoBehaviour
{
	public UISprite curV;
	public UISprite nextV;
	public UILabel curVipValue;
	public UILabel nextVipValue;
	public UISlider expBar;
	public UILabel expLab;
	public UILabel needmoney;
	public GameObject GetButton;
	public UILabel GetedLabel;

	public void SetExp(int exp, int maxExp)
	{
		expBar.value = (float)exp / maxExp;
		expLab.text = exp + "/" + maxExp;
	}
}
