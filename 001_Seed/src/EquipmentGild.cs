using UnityEngine;
using Seed;

/// <summary>
/// The gild tab: the selected gear now and after the next gild with their props, or, at the top
/// level, the max view.
/// </summary>
public class EquipmentGild : MonoBehaviour
{
	public static EquipmentGild Instance = null;

	public Transform normalView;
	public Transform maxView;
	public NGUIButtonEvent gildButton;

	public UILabel curNameLab;
	public DynamicTexture curIcon;
	public UISprite curIconBg;
	public UILabel curIconLv;
	public Transform[] curEffects;
	public GUIModel curGuiModel;
	public UILabel nextNameLab;
	public DynamicTexture nextIcon;
	public UISprite nextIconBg;
	public UILabel nexIcontLv;
	public Transform[] NextEffects;
	public GUIModel nextGuiModel;
	public UILabel[] AttNameLab = new UILabel[3];
	public UILabel[] AttLab = new UILabel[3];
	public UILabel[] AttPercentLab = new UILabel[3];
	public UILabel[] NextAttPercentLab = new UILabel[3];

	public UILabel maxNameLab;
	public DynamicTexture maxIcon;
	public UISprite maxIconBg;
	public UILabel maxIconLv;
	public UILabel[] MaxAttNameLab = new UILabel[3];
	public UILabel[] MaxAttLab = new UILabel[3];
	public UILabel[] MaxAttPercentLab = new UILabel[3];

	void Awake()
	{
		Instance = this;
	}

	public void SetEquipName(string name, int lv, int nextLv)
	{
		curNameLab.text = name + " +" + lv;
		nextNameLab.text = name + " +" + nextLv;
	}

	public void SetMaxEquipName(string name, int lv)
	{
		maxNameLab.text = name + " +" + lv;
	}

	public void SetQuality(int quality)
	{
		string bg = CommonTools.GetItemQualityBg(quality);
		curIconBg.spriteName = bg;
		nextIconBg.spriteName = bg;
		maxIconBg.spriteName = bg;
	}

	/// <summary>
	/// One prop: its value now, and the gild bonus now and after the next gild.
	/// </summary>
	public void SetAtt(int index, string name, int value, int percentage, int nextPercentage)
	{
		AttNameLab[index].text = name;
		AttLab[index].text = value.ToString();
		AttPercentLab[index].text = "+" + percentage + "%";
		NextAttPercentLab[index].text = "+" + nextPercentage + "%";
	}

	public void SetMaxAtt(int index, string name, int value, int percentage)
	{
		MaxAttNameLab[index].text = name;
		MaxAttLab[index].text = value.ToString();
		MaxAttPercentLab[index].text = "+" + percentage + "%";
	}
}
