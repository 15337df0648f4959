using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rewards of one star level of a chapter: the items, the stars needed, the receive button
/// once enough stars are won, and arrows to the neighbouring levels.
/// </summary>
public class SinglePveMapStarGift : MonoBehaviour
{
	public UILabel starNeed;
	public PassRewardItem[] items;
	public GameObject getButton;
	public GameObject leftArrow;
	public GameObject rightArrow;

	public void SetInfo(List<SinglePveMapUIInfo.StarGift> gifts, bool isGet, bool arrowLeft, bool arrowRight, int needStars)
	{
		for (int i = 0; i < items.Length; i++)
		{
			items[i].gameObject.SetActive(i < gifts.Count);
			if (i < gifts.Count)
			{
				items[i].SetInfo(gifts[i].bgName, gifts[i].iconName, gifts[i].numb, gifts[i].itemName, gifts[i].fragmentFlag, gifts[i].itemId, gifts[i].itemType);
			}
		}
		getButton.SetActive(isGet);
		leftArrow.SetActive(arrowLeft);
		rightArrow.SetActive(arrowRight);
	}
}
