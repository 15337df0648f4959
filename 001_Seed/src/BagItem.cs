using UnityEngine;
using Seed;

/// <summary>
/// One cell of the bag grid; BagFrame fills it from the item in that cell.
/// </summary>
public class BagItem : MonoBehaviour
{
	public int ItemID;

	public DynamicTexture icon;
	public UISprite qualityBg;
	public UILabel numLab;
	public UISprite chipTag;		//fragment mark
	public GameObject effect;		//a fragment with enough pieces to combine
	public Transform upTra;			//better than the equipped one
	public Transform downTra;		//worse than the equipped one
	public UISprite rareIcon;
	public UISprite usingEquipIcon;	//equipped mark

	/// <summary>
	/// Empties the cell. rareIcon is left as it is.
	/// </summary>
	public void ClearInfo()
	{
		icon.SetTexture(string.Empty);
		qualityBg.spriteName = CommonTools.GetItemEmptyBg();
		numLab.text = string.Empty;
		chipTag.enabled = false;
		effect.SetActive(false);
		SetUseEquip(false);
		SetUpTag(0);
	}

	public void SetIcon(string iconName)
	{
		icon.SetTexture(iconName);
	}

	/// <summary>
	/// With a total (fragments) the count reads "num/total"; a single item shows no count.
	/// </summary>
	public void SetNum(int num, int total)
	{
		if (total > 0)
		{
			numLab.text = num + "/" + total;
		}
		else
		{
			numLab.text = num > 1 ? num.ToString() : string.Empty;
		}
	}

	public void SetQuality(int quality)
	{
		qualityBg.spriteName = CommonTools.GetItemQualityBg(quality);
	}

	public void SetUseEquip(bool isUse)
	{
		usingEquipIcon.enabled = isUse;
	}

	public void IsChip(bool isChip)
	{
		chipTag.enabled = isChip;
	}

	public void SetEffect(bool show)
	{
		effect.SetActive(show);
	}

	/// <summary>
	/// 1 shows the up arrow, 2 the down arrow, 0 neither.
	/// </summary>
	public void SetUpTag(int tag)
	{
		upTra.localScale = tag == 1 ? Vector3.one : Vector3.zero;
		downTra.localScale = tag == 2 ? Vector3.one : Vector3.zero;
	}
}
