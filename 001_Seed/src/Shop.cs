/*
 * Drives the shop screen. Awake hides the two template tags. InitTypeTag clones one type tag per
 * info and then fires tagInitEnd. SelectTag highlights a type, refreshes the resource tags and
 * hands the item list to objCot. Resource tags are pooled and reused across selections.
 */
using UnityEngine;
using System.Collections.Generic;


public class Shop : MonoBehaviour
{		

		public static Shop Instance = null;

		public ShopObjsController objCot;

		public GameObject typeTagCopyObj;

		public GameObject resTagCopyObj;

		public Transform HintTran;

		private List<ShopTypeTag> typeTagList = new List<ShopTypeTag>();

		private List<ShopResTag> resTagList = new List<ShopResTag>();

		/// <summary>
		/// Must be assigned before InitTypeTag runs, because it is invoked there without a null
		/// check.
		/// </summary>
		public TagInitEnd tagInitEnd;

		public delegate void TagInitEnd();

		void Awake()
		{
				Instance = this;

				typeTagCopyObj.transform.localScale = Vector3.zero;

				resTagCopyObj.transform.localScale = Vector3.zero;

		}

		public void InitTypeTag(List<ShopUIInfo.TypeTagUIInfo> infoList)
		{
				for(int i=0; i<infoList.Count; i++)
				{
						GameObject tag = GameObject.Instantiate(typeTagCopyObj) as GameObject;
						tag.name = "shopTag" + i;
						tag.transform.parent = typeTagCopyObj.transform.parent;
						tag.transform.localScale = Vector3.one;
						// Type tags stack downward 70 units apart, starting from the template's
						// position.
						tag.transform.localPosition = typeTagCopyObj.transform.localPosition + new Vector3(0, -70*i,0);
						ShopTypeTag ty = tag.GetComponent<ShopTypeTag>();
						ty.SetInfo(infoList[i]);
						typeTagList.Add(ty);
				}

				tagInitEnd();
		}

		public void SelectTag(int tagId, List<ShopUIInfo.ResUIInfo> resList, List<ShopUIInfo.ItemUIInfo> itemList)
		{
				SetTypeTag(tagId);

				SetResUI(resList);

				objCot.SetShopItem(itemList);
		}

		private void SetTypeTag(int tagId)
		{
				for(int i=0; i<typeTagList.Count; i++)
				{
						// Each tag decides its own selected look from the id it is given.
						typeTagList[i].BeSelect(tagId);
				}
		}

		public void SetResUI(List<ShopUIInfo.ResUIInfo> infoList)
		{
				int infoNumb = infoList.Count;
				int tagNumb = resTagList.Count;

				// Reuses existing resource tags and clones only the extras; with three tags and
				// four infos, the fourth is created 480 units left of the template.
				for(int i=0; i<infoNumb; i++)
				{
						if(i<tagNumb)
						{
								resTagList[i].SetInfo(infoList[i]);
						}
						else
						{
								GameObject tag = GameObject.Instantiate(resTagCopyObj) as GameObject;
								tag.transform.parent = resTagCopyObj.transform.parent;
								tag.transform.localScale = Vector3.one;
								tag.transform.localPosition = resTagCopyObj.transform.localPosition + new Vector3(-160*i,0,0);
								ShopResTag res = tag.GetComponent<ShopResTag>();
								res.SetInfo(infoList[i]);
								resTagList.Add(res);
						}
				}

				// Surplus tags are closed rather than destroyed so they stay in the pool; with
				// three tags and two infos, the third is closed.
				if(infoNumb<tagNumb)
				{
						for(int i=infoNumb; i<resTagList.Count; i++)
						{
								resTagList[i].Close();
						}
				}
		}

		public void UpdateResUI(int num, int payId, int payItemId)
		{
				for(int i=0; i<resTagList.Count; i++)
				{
						resTagList[i].UpdateUI( num,  payId,  payItemId);
				}
		}

}
