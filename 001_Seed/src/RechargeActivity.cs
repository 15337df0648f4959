/*
 * Sets the activity's labels and buttons, and builds the gift list by cloning the inactive gift
 * template into the scroll controller. Gifts are also kept in a list in the order they were added.
 * resetGift changes one gift by index, and addItemOfGift fills the gift added last. Call addGift
 * for a gift, then its addItemOfGift calls, then the next addGift.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A recharge activity: its title, time, content and countdown, the purchase and fund buttons,
/// and its gifts. A gift shows the state objects it is given (receive, received, cannot receive,
/// purchase, cannot purchase) and its buttons carry its tag.
/// </summary>
public class RechargeActivity : MonoBehaviour
{
	public static RechargeActivity Instance = null;

	public UILabel activityTitle;
	public UILabel activityTime;
	public UILabel activityContent;
	public UILabel remainTime;
	public GameObject buttonPurchase;
	public GameObject buttonFund;
	public UILabel fundPrice;
	public RechargeActivityGift copyGift;
	public ScrollViewController controller;

	private List<RechargeActivityGift> gifts = new List<RechargeActivityGift>();

	void Awake()
	{
		Instance = this;
		copyGift.gameObject.SetActive(false);
	}

	public void setActivityTitle(string title)
	{
		activityTitle.text = title;
	}

	public void setActivityTime(string time)
	{
		activityTime.text = time;
	}

	public void setActivityContent(string content)
	{
		activityContent.text = content;
	}

	public void setRemainTime(string time)
	{
		remainTime.text = time;
	}

	public void setButtonPurchaseActive(bool active)
	{
		buttonPurchase.SetActive(active);
	}

	public void setButtonFundActive(bool active, string price)
	{
		// The price label is set whether or not the button is shown.
		buttonFund.SetActive(active);
		fundPrice.text = price;
	}

	public void addGift(string title, bool receive, bool hasReceive, bool cantReceive, bool purchase, bool cantPurchase, int price, int times, string tag, string warning, string perferent)
	{
		GameObject obj = Instantiate(copyGift.gameObject) as GameObject;
		obj.transform.parent = controller.transform;
		obj.transform.localScale = Vector3.one;
		obj.SetActive(true);
		RechargeActivityGift gift = obj.GetComponent<RechargeActivityGift>();
		gift.titleLab.text = title;
		// Passing true reaches buttons under state objects that are hidden right now, so every
		// state button carries the same tag.
		foreach (NGUIButtonEvent buttonEvent in obj.GetComponentsInChildren<NGUIButtonEvent>(true))
		{
			buttonEvent.Tag = tag;
		}
		obj.transform.FindChild("Price").GetComponent<UILabel>().text = price.ToString();
		obj.transform.FindChild("Perferent").GetComponent<UILabel>().text = perferent;
		controller.addItem(obj.transform);
		gifts.Add(gift);
		// A new gift and a refreshed gift set their state objects through the same method; the
		// index here is the gift just added.
		resetGift(gifts.Count - 1, receive, hasReceive, cantReceive, purchase, cantPurchase, times, warning);
	}

	public void resetGift(int index, bool receive, bool hasReceive, bool cantReceive, bool purchase, bool cantPurchase, int times, string warning)
	{
		Transform gift = gifts[index].transform;
		gift.FindChild("Receive").gameObject.SetActive(receive);
		gift.FindChild("HasReceive").gameObject.SetActive(hasReceive);
		gift.FindChild("CantReceive").gameObject.SetActive(cantReceive);
		gift.FindChild("Purchase").gameObject.SetActive(purchase);
		gift.FindChild("CantPurchase").gameObject.SetActive(cantPurchase);
		gift.FindChild("Times").GetComponent<UILabel>().text = times.ToString();
		gift.FindChild("Warning").GetComponent<UILabel>().text = warning;
	}

	public void removeAllGift()
	{
		controller.clearItems();
		// Clearing the list restarts gift indices at 0, so indices handed out earlier no longer
		// point at the same gifts.
		gifts.Clear();
	}

	/// <summary>
	/// Adds an item to the last gift.
	/// </summary>
	public void addItemOfGift(string bg, string icon, string name, int num, string tag)
	{
		// Throws ArgumentOutOfRangeException when no gift has been added.
		gifts[gifts.Count - 1].addItem(bg, icon, name, num, tag);
	}
}
