/*
 * Runs the announcement screen in three parts. A picture carousel cycles through mainTextures,
 * with textureIds as the parallel list of ids. Banners are cloned from a template, filled by
 * resetBanner and stacked by refreshBanner. Page buttons are cloned in a row, and clickButton
 * marks one of them. showMainAnnouncement switches between the list view and the detail view,
 * which showAnnouncementDetail fills.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Announcements: a picture carousel, a page of banners with page buttons, and the detail of one
/// announcement. A banner's tag is its announcement id, a page button's tag its page number.
/// </summary>
public class DynamicAnnouncement : MonoBehaviour
{
	public static DynamicAnnouncement Instance = null;

	public DynamicTexture mainTexture;
	public NGUIButtonEvent mainTextureEvent;
	public List<string> mainTextures = new List<string>();
	/// <summary>
	/// Read at the same index as mainTextures, so it must be at least as long.
	/// </summary>
	public List<int> textureIds = new List<int>();

	public GameObject mainAnnouncement;
	public GameObject copyBanner;
	public int bannerHeight = 80;
	public string[] typeSprites;
	public GameObject copyButton;
	public int buttonWidth = 40;
	public GameObject leftArrow;
	public GameObject rightArrow;

	public GameObject detail;
	public UISprite detailType;
	public UILabel detailTitle;
	public UILabel detailTime;
	public UILabel detailText;
	public DynamicTexture detailTexture;
	public UIPanelController uiPanelController;

	private List<GameObject> banners = new List<GameObject>();
	private List<GameObject> buttons = new List<GameObject>();
	private int textureIndex = 0;

	void Awake()
	{
		Instance = this;
		copyBanner.transform.localScale = Vector3.zero;
		copyButton.transform.localScale = Vector3.zero;
	}

	public void initMainTexture()
	{
		textureIndex = 0;
		ShowTexture();
	}

	public void nextTexture()
	{
		// Wraps from the last picture back to 0. With no pictures the modulo divides by zero and
		// throws.
		textureIndex = (textureIndex + 1) % mainTextures.Count;
		ShowTexture();
	}

	public void frontTexture()
	{
		// Count is added before the modulo because C# % keeps the sign: with 3 pictures, index 0
		// gives (0 + 3 - 1) % 3 = 2, not -1.
		textureIndex = (textureIndex + mainTextures.Count - 1) % mainTextures.Count;
		ShowTexture();
	}

	private void ShowTexture()
	{
		// With no pictures this leaves the current texture and tag as they are.
		if (mainTextures.Count > 0)
		{
			mainTexture.SetTexture(mainTextures[textureIndex]);
			mainTextureEvent.Tag = textureIds[textureIndex].ToString();
		}
	}

	public void createBanner(int id, int ntype, string time, string title, bool haveData)
	{
		// New banners are not positioned here; refreshBanner has to run after all of them are
		// created.
		GameObject obj = Instantiate(copyBanner) as GameObject;
		obj.transform.parent = copyBanner.transform.parent;
		obj.transform.localScale = Vector3.one;
		banners.Add(obj);
		resetBanner(banners.Count - 1, id, ntype, time, title, haveData);
	}

	public void refreshBanner()
	{
		for (int i = 0; i < banners.Count; i++)
		{
			// Banners stack downward from the template: with bannerHeight 80, banner 2 sits 160
			// below it.
			banners[i].transform.localPosition = copyBanner.transform.localPosition - new Vector3(0, bannerHeight * i, 0);
		}
	}

	/// <summary>
	/// A banner without data stays in place but shows nothing.
	/// </summary>
	public void resetBanner(int index, int id, int ntype, string time, string title, bool haveData)
	{
		Transform banner = banners[index].transform;
		banner.GetComponentInChildren<NGUIButtonEvent>().Tag = id.ToString();
		banner.FindChild("Time").GetComponent<UILabel>().text = time;
		banner.FindChild("Title").GetComponent<UILabel>().text = title;
		// typeSprites is only indexed when there is data, so an empty banner's ntype is never
		// looked up.
		banner.FindChild("Type").GetComponent<UISprite>().spriteName = haveData ? typeSprites[ntype] : string.Empty;
		banner.gameObject.SetActive(haveData);
	}

	public void creatButtons(List<int> idList)
	{
		// Buttons are appended to any made before, with no clearing, and sit buttonWidth apart
		// from the template to the right.
		for (int i = 0; i < idList.Count; i++)
		{
			GameObject obj = Instantiate(copyButton) as GameObject;
			obj.transform.parent = copyButton.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyButton.transform.localPosition + new Vector3(buttonWidth * i, 0, 0);
			obj.GetComponentInChildren<NGUIButtonEvent>().Tag = idList[i].ToString();
			obj.GetComponentInChildren<UILabel>().text = idList[i].ToString();
			buttons.Add(obj);
		}
	}

	/// <summary>
	/// Marks the button of the page no (1-based).
	/// </summary>
	public void clickButton(int no)
	{
		for (int i = 0; i < buttons.Count; i++)
		{
			// no counts from 1, so page 1 marks button 0, and 0 marks none.
			buttons[i].transform.FindChild("Select").gameObject.SetActive(i == no - 1);
		}
	}

	public void setLeftArrowActive(bool active)
	{
		leftArrow.SetActive(active);
	}

	public void setRightArrowActive(bool active)
	{
		rightArrow.SetActive(active);
	}

	public void showMainAnnouncement(bool show)
	{
		mainAnnouncement.SetActive(show);
		// The main list and the detail are always shown one at a time.
		detail.SetActive(!show);
	}

	public void showAnnouncementDetail(int ntype, string icon, string time, string title, string text, bool showTexture)
	{
		showMainAnnouncement(false);
		detailType.spriteName = typeSprites[ntype];
		detailTime.text = time;
		detailTitle.text = title;
		detailText.text = text;
		detailTexture.gameObject.SetActive(showTexture);
		// With no picture the texture is also set to an empty name, so the previous picture is not
		// kept.
		detailTexture.SetTexture(showTexture ? icon : string.Empty);
	}

	public void resetUIPnalelController()
	{
		uiPanelController.trans.localPosition = Vector3.zero;
	}
}
