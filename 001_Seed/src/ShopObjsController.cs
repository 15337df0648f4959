using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a shop's goods a page at a time in the slots of shopPage; a horizontal drag (or an
/// arrow button) turns the page. setShopItemEnd is called once a list is shown.
/// </summary>
public class ShopObjsController : MonoBehaviour
{
		public delegate void SetShopItemEnd();
		public SetShopItemEnd setShopItemEnd;

		public ShopPage shopPage;

		private List<ShopUIInfo.ItemUIInfo> itemList = new List<ShopUIInfo.ItemUIInfo>();
		private int curPage = 0;
		private float nextTurnTime = 0;

		private int PageCount
		{
				get { return System.Math.Max(1, (itemList.Count + shopPage.items.Length - 1) / shopPage.items.Length); }
		}

		public void SetShopItem(List<ShopUIInfo.ItemUIInfo> list)
		{
				itemList = list;
				curPage = 0;
				ShowPage();
				if(setShopItemEnd != null)
				{
						setShopItemEnd();
				}
		}

		/// <summary>
		/// The list lost an item: the page is shown again, moved back if it is now past the end.
		/// </summary>
		public void UpdateItemsUIAndDeleteItemObj(List<ShopUIInfo.ItemUIInfo> list)
		{
				itemList = list;
				curPage = System.Math.Min(curPage, PageCount - 1);
				ShowPage();
		}

		/// <summary>
		/// Refreshes the slot showing the same good, if it is on this page.
		/// </summary>
		public void UpdateItemUIInfo(ShopUIInfo.ItemUIInfo info)
		{
				for(int i=0; i<shopPage.items.Length; i++)
				{
						if(shopPage.items[i].shopId == info.shopId)
						{
								shopPage.items[i].SetUIInfo(info, i);
						}
				}
		}

		/// <summary>
		/// Dragging left shows the next page, right the previous one; one turn per half second.
		/// </summary>
		public void OnDrag(Vector2 delta)
		{
				if(Mathf.Abs(delta.x) <= 5 || Time.realtimeSinceStartup < nextTurnTime)
				{
						return;
				}
				int page = System.Math.Max(0, System.Math.Min(curPage + (delta.x < 0 ? 1 : -1), PageCount - 1));
				if(page != curPage)
				{
						curPage = page;
						nextTurnTime = Time.realtimeSinceStartup + 0.5f;
						ShowPage();
				}
		}

		private void ShowPage()
		{
				for(int i=0; i<shopPage.items.Length; i++)
				{
						int index = curPage * shopPage.items.Length + i;
						if(index < itemList.Count)
						{
								shopPage.items[i].SetUIInfo(itemList[index], i);
						}
						else
						{
								shopPage.items[i].Close();
						}
				}
		}
}
