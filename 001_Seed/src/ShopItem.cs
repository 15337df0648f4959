/*
 * Represents one shop entry. SetUIInfo shows the entry and fills its name, icons, price and count.
 * It also writes the restriction text into the label for the entry's type, and SetRestrictUI then
 * shows only that type's badge. Close hides the entry and zeroes shopId.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
		public UILabel itemName;

		public DynamicTexture itemIcon;

		public UISprite itemQuality;

		public DynamicTexture resIcon;

		public UILabel priceLab;

		public UILabel itemNumLab;

		public Transform fragmentTra;

		public Transform rDayTra;
		public UILabel rDayLab;

		public Transform rWeekTra;
		public UILabel rWeekLab;

		public Transform rRoleTra;
		public UILabel rRoleLab;

		public Transform rSaleTra;
		public UILabel discountLab;
		public UILabel oldPrice;

		public Transform rHotTra;

		public int shopId;

		public NGUIButtonEvent buyButton;

		public NGUIButtonEvent itemTooltips;

		/// <summary>
		/// All five badges are hidden first so a reused item keeps no badge from its previous info;
		/// a type matching none of the five leaves every badge hidden.
		/// </summary>
		private void SetRestrictUI(ShopUIInfo.ItemUIInfo.restrictType type)
		{
				rDayTra.localScale = Vector3.zero;
				rWeekTra.localScale = Vector3.zero;
				rRoleTra.localScale = Vector3.zero;
				rSaleTra.localScale = Vector3.zero;
				rHotTra.localScale = Vector3.zero;

				if(type == ShopUIInfo.ItemUIInfo.restrictType.rDay)
				{
						rDayTra.localScale = Vector3.one;
				}		
				else if(type == ShopUIInfo.ItemUIInfo.restrictType.rWeek)
				{
						rWeekTra.localScale = Vector3.one;
				}
				else if(type == ShopUIInfo.ItemUIInfo.restrictType.rRole)
				{
						rRoleTra.localScale = Vector3.one;
				}
				else if(type == ShopUIInfo.ItemUIInfo.restrictType.rSale)
				{
						rSaleTra.localScale = Vector3.one;
				}	
				else if(type == ShopUIInfo.ItemUIInfo.restrictType.rHot)
				{
						rHotTra.localScale = Vector3.one;
				}	
		}

		public void SetUIInfo(ShopUIInfo.ItemUIInfo info, int buttonId)
		{
				// Restores the scale in case Close shrank this item earlier.
				gameObject.transform.localScale = Vector3.one;

				if(buyButton != null)
						buyButton.Tag = info.shopId + "";

				if(itemTooltips!=null)
					itemTooltips.Tag = info.itemId+","+buttonId+","+info.itemType;


				shopId = info.shopId;

				itemName.text = info.itemName;

				itemIcon.SetTexture(info.iconName);

				itemQuality.spriteName = info.itemQualityName;

				itemNumLab.text = GetItemNum(info.itemNumb);

				resIcon.SetTexture(info.resIconName);

				priceLab.text = info.price+"";

				// rHot gets no text; for rSale the text goes to the old-price label alongside the
				// discount.
				if(info.rType == ShopUIInfo.ItemUIInfo.restrictType.rDay)
				{
						rDayLab.text = info.restrictTxt;
				}		
				else if(info.rType == ShopUIInfo.ItemUIInfo.restrictType.rWeek)
				{
						rWeekLab.text = info.restrictTxt;
				}
				else if(info.rType == ShopUIInfo.ItemUIInfo.restrictType.rRole)
				{
						rRoleLab.text = info.restrictTxt;
				}
				else if(info.rType == ShopUIInfo.ItemUIInfo.restrictType.rSale)
				{
						oldPrice.text = info.restrictTxt;
						discountLab.text = info.discount;
				}	

				if(info.fragmentFlag)
				{
						fragmentTra.localScale = Vector3.one;
				}	
				else
				{
						fragmentTra.localScale = Vector3.zero;
				}

				SetRestrictUI(info.rType);
		}

		public void Close()
		{
				gameObject.transform.localScale = Vector3.zero;
				// Also clears shopId, so a hidden slot reports 0.
				shopId = 0 ;
		}

		/// <summary>
		/// A count of 1 or less shows nothing, and 5 shows "5".
		/// </summary>
		private string GetItemNum(int num)
		{
				if(num > 1)
				{
						return num + "";
				}
				else
					return string.Empty;
		}		
}
