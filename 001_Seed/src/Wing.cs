/*
 * Fills the wing screen from outside calls: the string properties only write label text, and the
 * Set methods switch objects on or off. CreateLvItems replaces the level icons with count clones
 * of the hidden template, so GetLvItem works only for indexes below the last count.
 * SetTopEvolution and SetIsUpgrade both switch the same two buttons, so whichever runs last
 * decides what shows. Material slots are shown with SetResCount and filled one at a time with
 * SetResInfo.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wings: the model, the wing type tags and stars, the level icons, the props, and upgrading
/// or evolving with its costs (resTran are the material slots).
/// </summary>
public class Wing : MonoBehaviour
{
	public static Wing Instance = null;

	public Transform Model;
	public GUIModel effectModel;
	public WingTagItems wingTagItems;
	public WingPromoteItems wingPromoteItems;
	public WingPropItemsControl wingPropItemsControl;
	public GameObject copyLvItem;
	public int lvWidth = 40;
	public UILabel coinLab;
	public UILabel diamondLab;
	public UILabel wingNameLab;
	public UILabel costCoinLab;
	public UILabel unopenHintLab;
	public UILabel maxLab;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject lockObj;
	public GameObject openObj;
	public GameObject upgradeBtn;
	public GameObject evolutionBtn;
	public Transform[] resTran;

	private List<WingLvItem> lvItems = new List<WingLvItem>();

	void Awake()
	{
		Instance = this;
		// The template stays in the scene at zero scale so it is never seen; clones copy that
		// scale, which is why each one is set back to one.
		copyLvItem.transform.localScale = Vector3.zero;
	}

	public string Coinlabel
	{
		set { coinLab.text = value; }
	}

	public string Diamondlabel
	{
		set { diamondLab.text = value; }
	}

	public string WingNameLab
	{
		set { wingNameLab.text = value; }
	}

	public string CostCoinlabel
	{
		set { costCoinLab.text = value; }
	}

	public string UnopenHint
	{
		set { unopenHintLab.text = value; }
	}

	public string MaxLab
	{
		set { maxLab.text = value; }
	}

	public void CreateLvItems(int count)
	{
		for (int i = 0; i < lvItems.Count; i++)
		{
			Destroy(lvItems[i].gameObject);
		}
		lvItems.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyLvItem) as GameObject;
			obj.transform.parent = copyLvItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			// Icon i sits lvWidth * i to the right of the template: with lvWidth 40, the fourth
			// icon (i 3) is 120 along x.
			obj.transform.localPosition = copyLvItem.transform.localPosition + new Vector3(lvWidth * i, 0, 0);
			lvItems.Add(obj.GetComponent<WingLvItem>());
		}
	}

	public WingLvItem GetLvItem(int index)
	{
		return lvItems[index];
	}

	public void SetLeftArrowHide(bool hide)
	{
		leftArrow.SetActive(!hide);
	}

	public void SetRightArrowHide(bool hide)
	{
		rightArrow.SetActive(!hide);
	}

	public void SetLock(bool isLock)
	{
		lockObj.SetActive(isLock);
	}

	/// <summary>
	/// A wing type not opened yet shows the hint instead of the level up.
	/// </summary>
	public void SetOpen(bool open)
	{
		openObj.SetActive(open);
		unopenHintLab.gameObject.SetActive(!open);
	}

	/// <summary>
	/// At the top there is nothing left to upgrade or evolve.
	/// </summary>
	public void SetTopEvolution(bool top)
	{
		maxLab.gameObject.SetActive(top);
		upgradeBtn.SetActive(!top);
		evolutionBtn.SetActive(!top);
	}

	public void SetIsUpgrade(bool upgrade)
	{
		upgradeBtn.SetActive(upgrade);
		evolutionBtn.SetActive(!upgrade);
	}

	public void SetResCount(int count)
	{
		for (int i = 0; i < resTran.Length; i++)
		{
			// Slot i shows only while i is below count: with count 2 and three slots, slot 2
			// hides, and count 0 hides them all.
			resTran[i].gameObject.SetActive(i < count);
		}
	}

	public void SetResInfo(int index, string icon, string bg, string num)
	{
		// Each slot needs a DynamicTexture on itself or below it, and direct children named Bg and
		// Num.
		resTran[index].GetComponentInChildren<DynamicTexture>().SetTexture(icon);
		resTran[index].FindChild("Bg").GetComponent<UISprite>().spriteName = bg;
		resTran[index].FindChild("Num").GetComponent<UILabel>().text = num;
	}
}
