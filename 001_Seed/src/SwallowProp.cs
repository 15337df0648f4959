using UnityEngine;

/// <summary>
/// The property block of the swallow and fly-up screens: each value now and after the upgrade,
/// and the experience bar with the experience about to be added.
/// </summary>
public class SwallowProp : MonoBehaviour
{
	public UILabel powerLab;
	public UILabel maxPowerLab;
	public UILabel lvLab;
	public UILabel maxLvLab;
	public UILabel attLab;
	public UILabel nextAttLab;
	public UILabel protectLab;
	public UILabel nextProtectLab;
	public UILabel expLab;
	public UISprite expBar;			//experience owned
	public UISprite addExpBar;		//experience owned and about to be added

	public void SetPower(string power, string maxPower)
	{
		powerLab.text = power;
		maxPowerLab.text = maxPower;
	}

	public void SetLimit(string lv, string maxLv)
	{
		lvLab.text = lv;
		maxLvLab.text = maxLv;
	}

	public void SetAtt(int att, int nextAtt)
	{
		attLab.text = att.ToString();
		nextAttLab.text = nextAtt.ToString();
	}

	public void SetProtect(int protect, int nextProtect)
	{
		protectLab.text = protect.ToString();
		nextProtectLab.text = nextProtect.ToString();
	}

	/// <summary>
	/// cur of max, with add about to be added; max 0 shows empty bars.
	/// </summary>
	public void setExp(int cur, int add, int max)
	{
		expLab.text = (cur + add) + "/" + max;
		expBar.fillAmount = max > 0 ? Mathf.Clamp01((float)cur / max) : 0;
		addExpBar.fillAmount = max > 0 ? Mathf.Clamp01((float)(cur + add) / max) : 0;
	}
}
