/*
 * A set of setters for the gear promote tab, called from outside to fill the current gear, the
 * gear it becomes, two materials, the button state and three groups of prop labels. The only state
 * it holds is in the UI widgets.
 */
using UnityEngine;
using Seed;

/// <summary>
/// The promote tab: the selected gear, the gear it becomes, the two materials (the book and one
/// more) and the props before and after.
/// </summary>
public class EquipPromote : MonoBehaviour
{
	public GameObject PromoteObj;
	public UILabel NoProtomeHintL;
	public UILabel NoProtomeHintR;

	public UILabel NameLab;
	public DynamicTexture Icon;
	public UISprite IconBg;
	public UILabel LevelLab;
	public DynamicTexture NextIcon;
	public UISprite NextIconBg;
	public UILabel NextLevelLab;

	public Transform BookTra;
	public DynamicTexture BookIcon;
	public DynamicTexture Res1Icon;
	public UISprite[] ResBg = new UISprite[2];
	public UILabel[] ResNameLab = new UILabel[2];
	public UILabel[] ResNumLab = new UILabel[2];
	public NGUIButtonEvent BtnEvent;

	public UILabel[] PropNameLab = new UILabel[3];
	public UILabel[] PropLab = new UILabel[3];
	public UILabel[] NextPropLab = new UILabel[3];
	/// <summary>
	/// The orange and yellow groups only show a name and a value; unlike PropLab, they have no next
	/// value.
	/// </summary>
	public UILabel[] OrangePropNameLab = new UILabel[4];
	public UILabel[] OrangePropLab = new UILabel[4];
	public UILabel[] YellowPropNameLab = new UILabel[5];
	public UILabel[] YellowPropLab = new UILabel[5];

	/// <summary>
	/// Without gear to promote only the two hints show.
	/// </summary>
	public void SetHasProtomeItem(bool has)
	{
		PromoteObj.SetActive(has);
		NoProtomeHintL.gameObject.SetActive(!has);
		NoProtomeHintR.gameObject.SetActive(!has);
	}

	public void SetName(string name)
	{
		NameLab.text = name;
	}

	public void SetIcon(string icon)
	{
		Icon.SetTexture(icon);
	}

	public void SetLevel(int level)
	{
		LevelLab.text = level.ToString();
	}

	public void SetQuality(int quality)
	{
		IconBg.spriteName = CommonTools.GetItemQualityBg(quality);
	}

	public void SetNextIcon(string icon)
	{
		NextIcon.SetTexture(icon);
	}

	public void SetNextLevel(int level)
	{
		NextLevelLab.text = level.ToString();
	}

	public void SetNextQuality(int quality)
	{
		NextIconBg.spriteName = CommonTools.GetItemQualityBg(quality);
	}

	public void SetBookScale(Vector3 scale)
	{
		BookTra.localScale = scale;
	}

	/// <summary>
	/// Material 0 is the book, 1 the other material; num is "have/need".
	/// </summary>
	public void SetRes(int index, string num, string name, string icon, int quality)
	{
		(index == 0 ? BookIcon : Res1Icon).SetTexture(icon);
		ResBg[index].spriteName = CommonTools.GetItemQualityBg(quality);
		ResNameLab[index].text = name;
		ResNumLab[index].text = num;
	}

	public void SetCanPromote(bool canPromote)
	{
		// Writing this flag turns the promote button on or off.
		BtnEvent.ButtonEnable = canPromote;
	}

	public void SetProp(int index, string name, string value, string nextValue)
	{
		// index selects the row in all three arrays at once, so they must be the same size.
		PropNameLab[index].text = name;
		PropLab[index].text = value;
		NextPropLab[index].text = nextValue;
	}

	public void SetOrangeProp(int index, string name, string value)
	{
		OrangePropNameLab[index].text = name;
		OrangePropLab[index].text = value;
	}

	public void SetYellowProp(int index, string name, string value)
	{
		YellowPropNameLab[index].text = name;
		YellowPropLab[index].text = value;
	}
}
