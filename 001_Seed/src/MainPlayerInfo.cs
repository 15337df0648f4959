/*
 * Write-only properties push each value straight into its label or bar, and nothing here keeps
 * those values. Energy is the exception: both parts are stored, so setting either one redraws the
 * whole current/total text. The bars take values exactly as given, so callers must pass NGUI
 * slider values, which run from 0 to 1.
 */
using UnityEngine;

/// <summary>
/// The player's head panel: head, level, HP/MP/exp bars, money, diamonds, crystal, VIP, combat
/// and stamina.
/// </summary>
public class MainPlayerInfo : MonoBehaviour
{
	public static MainPlayerInfo Instance = null;

	public UISprite HeadIcon;
	public UILabel LevelLab;
	public UISlider HPBar;
	public UISlider MPBar;
	public UISlider ExpBar;
	public UILabel ExpNumLab;
	public UILabel expLabel;
	public UILabel MoneyLab;
	public UILabel RedDiamondLab;
	public UILabel fightLab;
	public UILabel vip;
	public UILabel EnergyLab;
	public Transform BattleInfo;
	public Transform Information;
	public Transform StrongerTra;

	/// <summary>
	/// Both start at 0, so setting CurEnergy to 30 before any TotalEnergy shows 30/0.
	/// </summary>
	private int curEnergy;
	private int totalEnergy;

	void Awake()
	{
		Instance = this;
	}

	public int Level
	{
		set { LevelLab.text = value.ToString(); }
	}

	public float HP
	{
		set { HPBar.value = value; }
	}

	public float MP
	{
		set { MPBar.value = value; }
	}

	public float Exp
	{
		set { ExpBar.value = value; }
	}

	public long Money
	{
		set { MoneyLab.text = value.ToString(); }
	}

	public long RedDiamond
	{
		set { RedDiamondLab.text = value.ToString(); }
	}

	public int CurEnergy
	{
		set
		{
			curEnergy = value;
			EnergyLab.text = curEnergy + "/" + totalEnergy;
		}
	}

	public int TotalEnergy
	{
		set
		{
			totalEnergy = value;
			EnergyLab.text = curEnergy + "/" + totalEnergy;
		}
	}

	public void SetExp(int exp, int expMax)
	{
		// Only the text changes; the bar itself is set separately through Exp.
		ExpNumLab.text = exp + "/" + expMax;
	}
}
