/*
 * Drives a treasure-draw window: it reads the lottery tables to fill prices, drop previews and
 * activity info into the OpenTreasure view, and turns button events into lottery requests through
 * MsgGift. RegisterEvents must run first; it publishes Instance and hooks the button events,
 * resource sync, pause handling and the ranking response, and UnRegisteEvents undoes them. Init
 * picks the table rows for the player's level and fills the labels. Server replies come back
 * through the two ResponseFindLucky overloads, which play the result effect and update the shared
 * counters bIsFree, remainLuckTime and remainTime. Update counts the free-draw timer down once per
 * second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using lib;
using gift;
using System.Text;

namespace Seed
{
	class OpenTreasureFrame : GUIFrame
	{
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null whenever the frame's
		/// events are not registered.
		/// </summary>
		public static OpenTreasureFrame Instance = null;

		/// <summary>
		/// When true, closing the window triggers a system comment refresh; Start resets it for
		/// each opening.
		/// </summary>
		bool ispurchase = false;
		public void Set_ispurchase()
		{
			ispurchase = true;
		}

		/// <summary>
		/// Row ids chosen by Init from s_treasure_huodong_info for the player's level. treasureId
		/// serves the normal draw buttons and treasureIdres the resource-cost buttons.
		/// </summary>
		int treasureId;
		int treasureIdres;
		int treasurehuodongId;
		/// <summary>
		/// Item id taken from the normal row; owning any of it switches the single-draw cost
		/// display to tickets.
		/// </summary>
		int ticketID;
		/// <summary>
		/// False while the free draw is used up; only then does Update run the countdown and does
		/// closing clear the menu badge.
		/// </summary>
		public bool bIsFree = true;
		public bool isFreeReceive = false;

		/// <summary>
		/// Stamps converted by TimeMgr.FormatStamp; a begin_date of 0 makes Init skip the activity
		/// time label and keep the activity button hidden.
		/// </summary>
		public long begin_date = 0;
		public long end_date = 0;
		public int one_price = 0;
		public int ten_price = 0;

		int remainTime = 0;
		public int activityId = 0;
		
		/// <summary>
		/// Counter shown in the draw title labels. ResponseFindLucky keeps it between 1 and 10
		/// after each result.
		/// </summary>
		public int remainLuckTime = 9;
		/// <summary>
		/// Chosen by the draw buttons before sending: true takes 1 off remainLuckTime when the
		/// result arrives, false takes 10.
		/// </summary>
		public bool isOneReceiveLuck = true;
		public string base_pic = string.Empty;
		/// <summary>
		/// Resource type whose table icon Init uses as the activity texture.
		/// </summary>
		public int currency = 7;

		public string summary = string.Empty;
		public string itemsList = string.Empty;
		public string actName = string.Empty;
		public string describe = string.Empty;
		/// <summary>
		/// Semicolon-separated drop entries, each "type,id"; Init previews them only when both
		/// strings are non-empty.
		/// </summary>
		public string oneDrop = string.Empty;
		public string tenDrop = string.Empty;
		
		/// <summary>
		/// Seconds gathered from frame time; Update spends one whole second at a time from it.
		/// </summary>
		private float needRefreshTime = 0;
		public int RemainTime
		{
			set
			{
				remainTime = value;
			}
		}
		public float NeedRefreshTime
		{
			set
			{
				needRefreshTime = value;
			}
		}

		/// <summary>
		/// Adds the frame to the GUI manager under the name "OpenTreasure", the same name used by
		/// CloseFrame and the close event.
		/// </summary>
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<OpenTreasureFrame>("OpenTreasure");
		}
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("OpenTreasure", false);
		}

		/// <summary>
		/// Instance is set before the pause handler is registered because that registration reads
		/// Instance.TimePausedEvent.
		/// </summary>
		public override void RegisterEvents()
		{
			Instance = this;
			SyncResourceLogic.Instance.RegisterSync(Sync);

			App.game.guiMgr.RegisterEvent("OpenTreasure_ClickBg", OpenTreasure_ClickBg);
			App.game.guiMgr.RegisterEvent("OpenTreasure_Close", OpenTreasure_Close);
			App.game.guiMgr.RegisterEvent("OpenTreasure_Treasure", OpenTreasure_Treasure);

			App.game.guiMgr.RegisterEvent("OpenTreasure_One", OpenTreasure_One);
			App.game.guiMgr.RegisterEvent("OpenTreasure_Free", OpenTreasure_Free);

			App.game.guiMgr.RegisterEvent("OpenTreasure_ResOne", OpenTreasure_ResOne);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ResFree", OpenTreasure_ResFree);
			App.game.guiMgr.RegisterEvent("OpenTreasure_Preview", OpenTreasure_Preview);
			App.game.guiMgr.RegisterEvent("OpenTreasure_Ten",OpenTreasure_Ten);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ResTen",OpenTreasure_ResTen);

			App.game.guiMgr.RegisterEvent("OpenTreasure_ClickItem", OpenTreasure_ClickItem);

			App.game.guiMgr.RegisterEvent("EXCHANGE_JOIN", OnLookupRankDetail);
			App.game.guiMgr.RegisterEvent("LOTTERY_EXCHANGE", OnExchange);

			App.game.guiMgr.RegisterEvent("OpenTreasure_Pet", OpenTreasure_Pet);
			App.game.guiMgr.RegisterEvent("OpenTreasure_Active", OpenTreasure_Active);

			App.game.guiMgr.RegisterEvent("OpenTreasure_Change", OpenTreasure_Change);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ActTreasure", OpenTreasure_ActTreasure);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ActClickItem", OpenTreasure_ActClickItem);

			App.game.guiMgr.RegisterEvent("OpenTreasure_ShowGifts", OpenTreasure_ShowGifts);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ClickShowItem", OpenTreasure_ClickShowItem);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ActOne", OpenTreasure_ActOne);
			App.game.guiMgr.RegisterEvent("OpenTreasure_ActTen",OpenTreasure_ActTen);

			// The window's generic close action runs the same handler as the Close button, so both
			// paths clear the badge and unregister.
			App.game.guiMgr.RegisterCloseEvent("OpenTreasure", OpenTreasure_Close);

			MsgGift.onActivityIntegralResponse += OnActivityRankInfoResponse;

			App.game.timeMgr.RegisterTimePausedEvent(Instance.TimePausedEvent);
		}

		/// <summary>
		/// Linear search for the local user's entry by role id; returns null when the player is not
		/// in the list, which the ranking view shows as rank 0.
		/// </summary>
		public static gift.ActivityIntegralResponse.IntegralInfo GetPlayerRankInfo(List<gift.ActivityIntegralResponse.IntegralInfo> info)
		{
			foreach (gift.ActivityIntegralResponse.IntegralInfo item in info)
			{
				if (item.role_id == App.game.localUserData.UserID)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the number of the first row whose inclusive level range holds the rank. With
		/// rows [1,3] and [4,10], rank 5 gets the second row's number; a rank outside every row
		/// gets 0.
		/// </summary>
		public static int GetExchangeRankBonus(int rank, List<s_integral_info.s_integral_info_data> bonusCriteria)
		{
			foreach (s_integral_info.s_integral_info_data item in bonusCriteria)
			{
				if (rank >= item.level_min && rank <= item.level_max)
				{
					return item.number;
				}
			}
			return 0;
		}

		/// <summary>
		/// Mirrors RegisterEvents. The pause handler is removed while Instance is still set, since
		/// removing it reads Instance.
		/// </summary>
		public override void UnRegisteEvents()
		{
			SyncResourceLogic.Instance.UnregisterSync(Sync);
			App.game.timeMgr.UnRegisterTimePausedEvent(Instance.TimePausedEvent);
			Instance = null;

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ClickBg");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Close");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Treasure");

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_One");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Free");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Preview");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Ten");

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ClickItem");

			App.game.guiMgr.UnRegisterEvent("EXCHANGE_JOIN");
			App.game.guiMgr.UnRegisterEvent("LOTTERY_EXCHANGE");

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Pet");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Active");

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_Change");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ActTreasure");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ActClickItem");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ActOne");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ActTen");

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ResOne");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ResFree");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ResTen");

			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ShowGifts");
			App.game.guiMgr.UnRegisterEvent("OpenTreasure_ClickShowItem");
			App.game.guiMgr.UnRegisterCloseEvent("OpenTreasure");

			MsgGift.onActivityIntegralResponse -= OnActivityRankInfoResponse;
		}
		
		/// <summary>
		/// Resets the purchase flag and sets the pet-raffle icon and label text from whether the
		/// pet activity is open.
		/// </summary>
		public override void Start()
		{
			base.Start();
			ispurchase = false;
			OpenTreasure.Instance.setPetRaffleIcon(MsgGift.petActivityOpen);

			string text = MsgGift.petActivityOpen ? 
				App.game.multiLangMgr.GetText((int)LanguageTextType.OPENTREASURE_PET_CLOSING) : App.game.multiLangMgr.GetText((int)LanguageTextType.OPENTREASURE_PET_OPENINF);
			OpenTreasure.Instance.setPetRaffleLab(text);
		}

		/// <summary>
		/// Fills the whole window from config tables and the activity fields, which must already be
		/// set before the call.
		/// </summary>
		public void Init()
        {
			int count = s_treasure_huodong_info.GetDataCount();
			s_treasure_huodong_info.s_treasure_huodong_info_data data = null;
			// Table ids run from 1 to count. For each type, a later matching row overwrites an
			// earlier one, so the last row whose level range holds the player decides.
			for (int i = 0; i < count; i++)
			{
				data = s_treasure_huodong_info.GetDataById(i + 1);
				if (data == null)
				{
					continue;
				}
				if(data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == (int)MsgGift.OpenTreasureTypeE.EquipActivity)
				{
					treasurehuodongId = i + 1;
				}
				if(data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == (int)MsgGift.OpenTreasureTypeE.Normal)
				{
					treasureId = i + 1;
				}
				if(data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == (int)MsgGift.OpenTreasureTypeE.EquipCostRes)
				{
					treasureIdres = i + 1;
				}
			}

			// Current server date; the activity panel is swapped in only when it falls inside the
			// activity's date range.
			DateTime dt = CommonTools.getCurrentDate(MsgActivities.currentTime);
			// The activity button stays hidden unless the date check below shows it again.
			OpenTreasure.Instance.ActivityBtn.transform.localScale = Vector3.zero;
			if (begin_date != 0)
			{
				OpenTreasure.Instance.activityTimeLabel.text = App.game.multiLangMgr.GetText((int)LanguageTextType.ACTIVITY_TIME, new string[]{
						TimeMgr.FormatStamp(begin_date).Year.ToString(),
						TimeMgr.FormatStamp(begin_date).Month.ToString(),
						TimeMgr.FormatStamp(begin_date).Day.ToString(),
						TimeMgr.FormatStamp(end_date).Month.ToString(),
						TimeMgr.FormatStamp(end_date).Day.ToString(),});
					// Compares calendar dates, so activities spanning a year change are handled.
					if (dt.Date >= TimeMgr.FormatStamp (begin_date).Date && dt.Date <= TimeMgr.FormatStamp (end_date).Date)
				{
						// Slides the normal panel off to the side and brings the activity panel to
						// the centre.
						OpenTreasure.Instance.move.gameObject.transform.localPosition = new Vector3(1200,0,0);
						OpenTreasure.Instance.ActivityMove.gameObject.transform.localPosition = new Vector3(0,0,0);
					OpenTreasure.Instance.ActivityBtn.transform.localScale = Vector3.one;
				}
			}

			// One-draw entries fill the first preview slots and ten-draw entries follow them.
			if (!string.IsNullOrEmpty(oneDrop) && !string.IsNullOrEmpty(tenDrop))
			{
				string[] oneDiamondDrop = oneDrop.Split(new char[]{';'});
				string[] tenDiamondDrop = tenDrop.Split(new char[]{';'});
				// Pages are rounded up: 5 one-draw and 3 ten-draw entries with 4 slots per page
				// give ceil(8/4) = 2 pages.
				int ActPages = Mathf.CeilToInt((oneDiamondDrop.Length + tenDiamondDrop.Length) /(float) OpenTreasure.Instance.ActTreasureObjsCtr.GetPerpageCount());
				OpenTreasure.Instance.ActTreasureObjsCtr.AddPages(ActPages);
				OpenTreasureItem item = null;
				int dropType = 0;
				string icon = string.Empty;
				int quality = 1;
				bool flag = false;
				for (int i = 0; i < oneDiamondDrop.Length; i++)
				{
					quality = 1;
					flag = false;
					string[] drop = oneDiamondDrop[i].Split(new char[]{','});
					// Each entry is "type,id"; the id part is read only for goods, pets and
					// resources.
					dropType = int.Parse(drop[0]);
					item = OpenTreasure.Instance.ActTreasureObjsCtr.GetItemByIndex(i);
					// Fixed icons cover currency-like types. Goods and pets take icon and quality
					// from the item table and record the item id for tooltips; compound items show
					// the chip marker.
					switch(dropType)
					{
					case (int)lib.ItemType.Exp:
						icon = "exp_icon2";
						break;
					case (int)lib.ItemType.Gold:
						icon = "jinbi_icon";
						break;
                    case (int)lib.ItemType.RedDiamond:
					case (int)lib.ItemType.BlueDiamond:
						icon = "coin_icon";
						break;
					case (int)lib.ItemType.Goods:
						s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(int.Parse(drop[1]));
						icon = itemInfo.icon;
						item.objItemID = int.Parse(drop[1]);
						quality = itemInfo.quality;
                        if(itemInfo.bigtype == (int)BaseItemData.kind.COMPOUND)
						{
							flag = true;
						}
						break;
					case (int)lib.ItemType.skill:
						break;
					case (int)lib.ItemType.Essence:
						icon = "jingqi_icon";
						break;
					case (int)lib.ItemType.Denounce:
						icon = "taofadian_icon";
						break;
					case (int)lib.ItemType.PetSoul:
						icon = "petsoul_icon";
						break;
					case (int)lib.ItemType.WordsSoul:
						icon = "zihun_icon";
						break;
					case (int)lib.ItemType.Resource:
						icon = CommonTools.GetPackageResIconName((int)ItemInstance.type.resources, int.Parse(drop[1]));
						break;
					case (int)lib.ItemType.Pets:
						s_item_info.s_item_info_data skinItemInfo = s_item_info.GetDataById(int.Parse(drop[1]));
						icon = skinItemInfo.icon;
						item.objItemID = int.Parse(drop[1]);
						quality = skinItemInfo.quality;
						if (skinItemInfo.bigtype == (int)BaseItemData.kind.COMPOUND)
						{
							flag = true;
						}
						break;
					}
					item.icon.SetTexture(icon);
					item.SetQuality(quality); 
					item.iconChip.enabled = flag;
				}

				for (int i = 0; i < tenDiamondDrop.Length; i++)
				{
					quality = 1;
					flag = false;
					string[] drop = tenDiamondDrop[i].Split(new char[]{','});
					dropType = int.Parse(drop[0]);
					// Offset by the one-draw count so these entries continue after the one-draw
					// slots.
					item = OpenTreasure.Instance.ActTreasureObjsCtr.GetItemByIndex(oneDiamondDrop.Length + i);
					switch(dropType)
					{
					case (int)lib.ItemType.Exp:
						icon = "exp_icon2";
						break;
					case (int)lib.ItemType.Gold:
						icon = "jinbi_icon";
						break;
                    case (int)lib.ItemType.RedDiamond:
					case (int)lib.ItemType.BlueDiamond:
						icon = "coin_icon";
						break;
					case (int)lib.ItemType.Goods:
						s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(int.Parse(drop[1]));
						icon = itemInfo.icon;
						item.objItemID = int.Parse(drop[1]);
						quality = itemInfo.quality;
                        if(itemInfo.bigtype == (int)BaseItemData.kind.COMPOUND)
						{
							flag = true;
						}
						break;
					case (int)lib.ItemType.skill:
						break;
					case (int)lib.ItemType.Essence:
						icon = "jingqi_icon";
						break;
					case (int)lib.ItemType.Denounce:
						icon = "taofadian_icon";
						break;
					case (int)lib.ItemType.PetSoul:
						icon = "petsoul_icon";
						break;
					case (int)lib.ItemType.WordsSoul:
						icon = "zihun_icon";
						break;
					case (int)lib.ItemType.Resource:
						icon = CommonTools.GetPackageResIconName((int)ItemInstance.type.resources, int.Parse(drop[1]));
						break;
					case (int)lib.ItemType.Pets:
						s_item_info.s_item_info_data skinItemInfo = s_item_info.GetDataById(int.Parse(drop[1]));
						icon = skinItemInfo.icon;
						item.objItemID = int.Parse(drop[1]);
						quality = skinItemInfo.quality;
						if (skinItemInfo.bigtype == (int)BaseItemData.kind.COMPOUND)
						{
							flag = true;
						}
						break;
					}
					item.icon.SetTexture(icon);
					item.SetQuality(quality); 
					item.iconChip.enabled = flag;
				}
			}

			s_treasure_huodong_info.s_treasure_huodong_info_data data1 = s_treasure_huodong_info.GetDataById(treasureId);
			// The label gets the first comma-separated part of the price field, and
			// OpenTreasure_One later parses it back as an integer.
			OpenTreasure.Instance.OneCoinLab.text = data1.one_bluediamond.Split(new char[]{','})[0];
			OpenTreasure.Instance.setCostIcon("coin_icon");
			ticketID = data1.itemid;
			// Holding at least one ticket replaces the diamond price and icon with the ticket icon
			// and the ticket count each draw needs.
			if (BagMgr.Instance.GetItemNumById(ticketID) > 0)
            {
				s_item_info.s_item_info_data ticketInfo = s_item_info.GetDataById(ticketID);
				int ticketNet = data1.item_number;
				string ticketIcon = ticketInfo.icon;
				OpenTreasure.Instance.setTicketIcon(ticketIcon);
				OpenTreasure.Instance.OneCoinLab.text = ticketNet.ToString();
				OpenTreasure.Instance.setCostIcon(ticketInfo.icon);
			}
			OpenTreasure.Instance.TenCoinLab.text = data1.ten_bluediamond.Split(new char[]{','})[0];

			// Resource-cost buttons show the prices from the treasureIdres row.
			s_treasure_huodong_info.s_treasure_huodong_info_data data2 = s_treasure_huodong_info.GetDataById(treasureIdres);
			OpenTreasure.Instance.ResOenCoinLab.text = data2.one_bluediamond.Split(new char[]{','})[0];
			OpenTreasure.Instance.ResTenOpenCoinLab.text = data2.ten_bluediamond.Split(new char[]{','})[0]; 

			// Activity buttons show the prices set on this frame, not table values.
			OpenTreasure.Instance.ActOneCoinLab.text = one_price.ToString();
			OpenTreasure.Instance.ActTenCoinLab.text = ten_price.ToString();

			OpenTreasure.Instance.SetIsTreasure(true);
			OpenTreasure.Instance.SetIsActTreasure(true);
			// The level is rounded down to a multiple of ten for the preview title: level 37 shows
			// 30.
			OpenTreasure.Instance.PreviewTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_preview_title", new string[]{(App.game.localUserData.Level / 10 * 10).ToString()});
			OpenTreasure.Instance.ActPreviewTitleLab.text =
				App.game.multiLangMgr.GetText("openTreasure_preview_title", new string[]{(App.game.localUserData.Level / 10 * 10).ToString()});

			OpenTreasure.Instance.activityTitleLabel.text = summary;
			OpenTreasure.Instance.activityInstructLabel.text = describe;
			OpenTreasure.Instance.SetActivityBg(base_pic);

			// Comma-separated item ids are placed in order into ShowItemList, so the list needs at
			// least as many slots as ids. The button tag keeps the id for
			// OpenTreasure_ClickShowItem.
			if(!string.IsNullOrEmpty(itemsList))
			{
				string[] items = itemsList.Split(new char[]{','});
				s_item_info.s_item_info_data itemInfo1 = null;
				for (int i = 0; i < items.Length; i++)
				{
					itemInfo1 = s_item_info.GetDataById(int.Parse(items[i]));
					OpenTreasure.Instance.ShowItemList[i].SetIcon(itemInfo1.icon);
					OpenTreasure.Instance.ShowItemList[i].SetQuality(itemInfo1.quality);
					OpenTreasure.Instance.ShowItemList[i].objItemID = int.Parse(items[i]);
					OpenTreasure.Instance.ShowItemList[i].iconChip.enabled = false;
					OpenTreasure.Instance.ShowItemList[i].gameObject.GetComponent<NGUIButtonEvent>().Tag = items[i];
					OpenTreasure.Instance.ShowItemList[i].transform.localScale = Vector3.one;
				}
			}

			// The first resources row of type 21 gives the icon for both spirit icons.
			OpenTreasure.Instance.spiritIcon.SetTexture(s_resources_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{"21"})[0].icon);
			OpenTreasure.Instance.ActSpriteIcon.SetTexture(s_resources_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{"21"})[0].icon);

			OpenTreasure.Instance.SetActivityTex(s_resources_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{currency.ToString()})[0].icon);

			UpdateUseInfo();
		}

		/// <summary>
		/// One second is spent per frame at most: with 1.5 s gathered, remainTime drops by 1 and
		/// 0.5 s carries over. The countdown stops at zero or while the free draw is still
		/// available.
		/// </summary>
		public override void Update()
		{
			base.Update();
			needRefreshTime += Time.deltaTime;
			
			if (!bIsFree && needRefreshTime > 1f && remainTime > 0)
			{
				needRefreshTime--;
				remainTime--;
				RefreshTime();
			}
		}

		private void OpenTreasure_ShowGifts(string msg)
		{
			OpenTreasure.Instance.SetIsActTreasure(false);
		}

		private void OpenTreasure_ClickBg(string msg)
        {
			OpenTreasure_Close(msg);
        }
		
		/// <summary>
		/// Clears the menu badge count only when the free draw is used up, then closes the frame
		/// and removes its registration.
		/// </summary>
		private void OpenTreasure_Close(string msg)
		{
			if (ispurchase)
			{
				CommentFrame.RefreshComment(CommentType.system);
			}
			if(!bIsFree)
			{
				App.game.localUserData.menuMgr.SetMenuInfoNum("openTreasure",0);
			}
			App.game.guiMgr.CloseFrame("OpenTreasure");
			UnRegister();
		}

		/// <summary>
		/// Moves both the normal and the activity panel back.
		/// </summary>
		private void OpenTreasure_Change(string msg)
		{
			OpenTreasure.Instance.move.MoveToBack(null);
			OpenTreasure.Instance.ActivityMove.MoveToBack(null);
		}

		private void OpenTreasure_Treasure(string msg)
		{
			OpenTreasure.Instance.SetIsTreasure(true);
		}

		private void OpenTreasure_ActTreasure(string msg)
		{
			OpenTreasure.Instance.SetIsActTreasure(true);
		}

		/// <summary>
		/// Activity draws send activityId with the EquipActivity type; the bool selects a ten draw.
		/// </summary>
		private void OpenTreasure_ActOne(string msg)
		{
			MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.EquipActivity,false, activityId);
		}

		private void OpenTreasure_ActTen(string msg)
		{
			MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.EquipActivity,true, activityId);
		}

		/// <summary>
		/// Resource-cost draws use treasureIdres and send without a local balance check.
		/// </summary>
		private void OpenTreasure_ResOne(string msg)
		{
			isOneReceiveLuck = true;
			MsgGift.SendReceiveNormalLucky(treasureIdres,false,false);
		}
		private void OpenTreasure_ResFree(string msg)
		{
			isOneReceiveLuck = true;
			MsgGift.SendReceiveNormalLucky(treasureIdres,false,false);
		}
		private void OpenTreasure_ResTen(string msg)
		{
			isOneReceiveLuck = false;
			MsgGift.SendReceiveNormalLucky(treasureIdres,true,false);
		}
		private void OpenTreasure_One(string msg)
		{
			// The price is read back from the label, so the label must hold an integer. When held
			// tickets do not cover it, it is compared against blue and red diamonds combined.
			if(BagMgr.Instance.GetItemNumById(ticketID) < int.Parse(OpenTreasure.Instance.OneCoinLab.text) && int.Parse(OpenTreasure.Instance.OneCoinLab.text)>(int)App.game.localUserData.Diaminds_Blue+(int)App.game.localUserData.Diaminds_Red)
			{
				CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText((int)LanguageTextType.OPENTREASURE_RECHARGE_TITLE),
                App.game.multiLangMgr.GetText((int)LanguageTextType.OPENTREASURE_RECHARGE_CONTENT),"recharge");
				return;
			}
			isOneReceiveLuck = true;
			MsgGift.SendReceiveNormalLucky(treasureId,false,false);
		}
		/// <summary>
		/// isFreeReceive tells the result handler that this draw used the free chance.
		/// </summary>
		private void OpenTreasure_Free(string msg)
		{
			isFreeReceive = true;
			isOneReceiveLuck = true;
			MsgGift.SendReceiveNormalLucky(treasureId,false,false);
		}
		private void OpenTreasure_Preview(string msg)
		{
			OpenTreasure.Instance.SetIsTreasure(false);
		}

		/// <summary>
		/// Only diamonds are checked here: the ten-draw price label is compared with blue and red
		/// diamonds together, with no ticket path.
		/// </summary>
		private void OpenTreasure_Ten(string msg)
        {
			if (int.Parse(OpenTreasure.Instance.TenCoinLab.text) > (int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red)
            {
				CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText((int)LanguageTextType.OPENTREASURE_RECHARGE_TITLE),
				App.game.multiLangMgr.GetText((int)LanguageTextType.OPENTREASURE_RECHARGE_CONTENT), "recharge");
				return;
			}
			isOneReceiveLuck = false;
			isFreeReceive = false;
			MsgGift.SendReceiveNormalLucky(treasureId, true, false);
		}
		/// <summary>
		/// msg is the slot index on the current page, made into a list index: page 2 with 8 slots
		/// per page and msg "3" gives 2 * 8 + 3 = 19.
		/// </summary>
		private void OpenTreasure_ClickItem(string msg)
		{
			int index = int.Parse(msg);
			index = OpenTreasure.Instance.treasureObjsCtr.curPageNum * OpenTreasure.Instance.treasureObjsCtr.GetPerpageCount() + index;
			OpenTreasureItem item = OpenTreasure.Instance.treasureObjsCtr.GetItemByIndex(index);
			if (item.objItemID >= 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(item.objItemID,item.icon.transform.position,(int)ItemBagType.ITEM);
			}
		}

		/// <summary>
		/// msg is the item id stored as the button tag by Init; the tooltip opens at the origin.
		/// </summary>
		private void OpenTreasure_ClickShowItem(string msg)
		{
			ToolTipsMgr.Instance.CreateItemTips(int.Parse(msg), Vector3.zero,(int)ItemBagType.ITEM);
		}

		private void OpenTreasure_ActClickItem(string msg)
		{
			int index = int.Parse(msg);
			index = OpenTreasure.Instance.ActTreasureObjsCtr.curPageNum * OpenTreasure.Instance.ActTreasureObjsCtr.GetPerpageCount() + index;
			OpenTreasureItem item = OpenTreasure.Instance.ActTreasureObjsCtr.GetItemByIndex(index);
			if (item.objItemID >= 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(item.objItemID,item.icon.transform.position,(int)ItemBagType.ITEM);
			}
		}

		/// <summary>
		/// msg indexes the effect list directly; only slots holding an item id above 0 get a
		/// tooltip.
		/// </summary>
		private void OpenTreasure_EffectClickItem(string msg)
		{
			int index = int.Parse(msg);
			if (OpenTreasureEffect.Instance.EffectItemsList[index].objItemID > 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(OpenTreasureEffect.Instance.EffectItemsList[index].objItemID,OpenTreasureEffect.Instance.EffectItemsList[index].icon.transform.position,(int)ItemBagType.ITEM);
			}
		}

		/// <summary>
		/// Returns from the result effect: shows the draw panel again, hides the effect and
		/// disables its textures, the reverse of the start of ResponseFindLucky.
		/// </summary>
		private void OpenTreasure_Confirm(string msg)
		{
			OpenTreasure.Instance.TreasureEffectTran.localScale = Vector3.one;
			OpenTreasureEffect.Instance.gameObject.transform.localScale = Vector3.zero;
			OpenTreasureEffect.Instance.effectObj.SetActive(false);
			UITexture[] textures = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
			for (int i = 0; i < textures.Length; i++)
			{
				textures[i].enabled = false;
			}
		}

		/// <summary>
		/// Closes this window before asking for the pet activity draw info.
		/// </summary>
		private void OpenTreasure_Pet(string msg)
		{
			OpenTreasure_Close(string.Empty);
			MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetActivity);
		}

		/// <summary>
		/// Closes this window before requesting the recharge activity display.
		/// </summary>
		private void OpenTreasure_Active(string msg)
		{
			OpenTreasure_Close(string.Empty);
			MsgRechargeActivity.SendActivityShow(null);
		}
		/// <summary>
		/// Records whether the free draw is available and writes remainLuckTime into all three
		/// title labels.
		/// </summary>
		public void ResponseFindLucky(MsgGift.OpenTreasureTypeE type, bool isFree)
		{
			bIsFree = isFree;
			OpenTreasure.Instance.TreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{remainLuckTime.ToString()});
			OpenTreasure.Instance.ActTreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{remainLuckTime.ToString()});
			OpenTreasure.Instance.ResTreasureTitleLabel.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{remainLuckTime.ToString()});
		}
		
		/// <summary>
		/// Takes time spent paused off the countdown; RefreshTime clamps a negative result to zero.
		/// </summary>
		private void TimePausedEvent(TimeSpan pausedTime)
		{
			remainTime -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
			RefreshTime();
		}

		/// <summary>
		/// Reused between calls and cleared at the start of each RefreshTime.
		/// </summary>
		StringBuilder serializeStr = new StringBuilder();
		/// <summary>
		/// Formats remainTime as zero-padded hours, minutes and seconds: 3725 gives 1 hour, (3725 %
		/// 3600) / 60 = 2 minutes and 5 seconds, shown as "01:02:05". Hours above 99 take more
		/// digits.
		/// </summary>
		private void RefreshTime()
		{
			if(remainTime < 0)
			{
				remainTime = 0;
			}
			int hour = 0;
			int min = 0;
			int sec = 0;

				hour = remainTime / 3600;
				serializeStr.Remove(0, serializeStr.Length);
				if(hour < 10)
				{
					serializeStr.Append("0");
				}
				serializeStr.Append(hour.ToString());
				serializeStr.Append(":");
				
				min = (remainTime % 3600) / 60;
				if(min < 10)
				{
					serializeStr.Append("0");
				}
				serializeStr.Append(min.ToString());
				serializeStr.Append(":");
				
				sec = remainTime % 60;
				if(sec < 10)
				{
					serializeStr.Append("0");
				}
				serializeStr.Append(sec.ToString());
				OpenTreasure.Instance.TreasureFreeTimeLab.text = serializeStr.ToString();
		}

		/// <summary>
		/// Reorders the three parallel arrays with identical swaps so each type, id and count stay
		/// together. Only the array contents change, in place.
		/// </summary>
		private void IntRandom(ref ItemType[] itemTypes, ref int[] item, ref int[] itemNum)
		{
			System.Random rd=new System.Random();
			int rdm = 0;
			ItemType rdmType = ItemType.Nothing;
			int rdmItem = 0;
			int rdmItemNum = 0;
			int maxRandomNum = itemTypes.Length - 1;
			for (int i = 0; i < itemTypes.Length; i++)
			{
				// Next(0, maxRandomNum) yields 0 to Length - 2; for a single entry both bounds are
				// 0, so nothing is swapped.
				rdm = rd.Next(0, maxRandomNum);
				if (rdm == i)
				{
					continue;
				}
				rdmType = itemTypes[i];
				itemTypes[i] = itemTypes[rdm];
				itemTypes[rdm] = rdmType;

				rdmItem = item[i];
				item[i] = item[rdm];
				item[rdm] = rdmItem;

				rdmItemNum = itemNum[i];
				itemNum[i] = itemNum[rdm];
				itemNum[rdm] = rdmItemNum;
			}
		}

		/// <summary>
		/// Refreshes the blue diamond, crystal and ticket counts; Init calls it last so the ticket
		/// count matches the ticketID it just set.
		/// </summary>
		public void UpdateUseInfo()
		{
			OpenTreasure.Instance.setCoinNum(CommonTools.NumberFormat((int)App.game.localUserData.Diaminds_Blue));
			OpenTreasure.Instance.setDiamondNum(CommonTools.NumberFormat(App.game.localUserData.Crystal));

			OpenTreasure.Instance.setTicketNum(CommonTools.NumberFormat(BagMgr.Instance.GetItemNumById(ticketID)));
		}

		/// <summary>
		/// Handles a draw result: shuffles the results, swaps the draw panel for the effect, fills
		/// one effect slot per result and plays it, then updates remainLuckTime.
		/// </summary>
		public void ResponseFindLucky(ItemType[] itemTypes, int[] item, int[] itemNum)
		{
			IntRandom(ref itemTypes, ref item, ref itemNum);
			// A free draw is now used, so the free button state is turned off and Update's
			// countdown can run.
			if (isFreeReceive)
			{
				bIsFree = false;
				OpenTreasure.Instance.SetIsActFree(bIsFree);
			}
			OpenTreasure.Instance.TreasureEffectTran.localScale = Vector3.zero;
			OpenTreasureEffect.Instance.gameObject.transform.localScale = Vector3.one;
			OpenTreasureEffect.Instance.effectObj.SetActive(true);
			UITexture[] textures = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
			for (int i = 0; i < textures.Length; i++)
			{
				textures[i].enabled = true;
			}

			// Config list of item big types that get the highlight background when their quality
			// is 4 or more.
			string[] qualityItem = SysDef.GetConfig("openTreasure_high_quality").Split(new char[]{','});
			OpenTreasureEffect.Instance.CreateItems(item.Length);
			int teamNum = 0;
			string spriteName = string.Empty;
			int quality = 1;
			string title = string.Empty;
			bool showChipIcon = false;
			s_item_info.s_item_info_data itemInfo = null;
			List<s_resources_info.s_resources_info_data> resourceInfo = null;
			for (int i = 0; i < item.Length; i++)
			{
				quality = 1;
				showChipIcon = false;
				// Types found in the resources table take their icon and name from it; other types
				// fall through to the switch, where only goods are handled.
				resourceInfo = s_resources_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{((int)itemTypes[i]).ToString()});
				OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
				OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = 0;
				if(resourceInfo.Count > 0)
				{
					spriteName = resourceInfo[0].icon;
					title = App.game.multiLangMgr.GetText(resourceInfo[0].name);
				}
				else
				{
					switch(itemTypes[i])
					{
					case ItemType.Nothing:
						break;
					case ItemType.Goods:
						itemInfo = s_item_info.GetDataById(item[i]);
						spriteName = itemInfo.icon;
						title = App.game.multiLangMgr.GetText(itemInfo.name);
						quality = itemInfo.quality;

						// After the loop, teamNum below the list length means the item's big type
						// is in the config list.
						for(teamNum = 0; teamNum < qualityItem.Length; teamNum++)
						{
                            if(int.Parse(qualityItem[teamNum]) == (int)itemInfo.bigtype)
							{
								break;
							}
						}
						if(teamNum < qualityItem.Length && quality >= 4)
						{
							OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = true;
						}
						else
						{
							OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
						}
                        if (itemInfo.bigtype == (int)BaseItemData.kind.COMPOUND)
						{
							showChipIcon = true;
						}
						OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = item[i];
						break;
					}
				}

				OpenTreasureEffect.Instance.EffectItemsList[i].icon.SetTexture(spriteName);
				OpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(quality);
				OpenTreasureEffect.Instance.EffectItemsList[i].iconChip.enabled = showChipIcon;
				// Quality 1 titles are wrapped in an NGUI colour tag; higher qualities keep the
				// plain title.
				if(quality > 1)
				{
					OpenTreasureEffect.Instance.EffectItemsList[i].Title = title;
				}
				else
				{
					OpenTreasureEffect.Instance.EffectItemsList[i].Title = "[eeffbd]"+title+"[-]";
				}
				OpenTreasureEffect.Instance.EffectItemsList[i].ItemNum.text =  "x" + itemNum[i];
			}

			OpenTreasureEffect.Instance.Play();
			// Keeps the counter in 1..10: from 9 a single draw gives 8, and a ten draw gives -1 +
			// 10 = 9. From 1 a single draw gives 0, which % 10 keeps at 0 and is then set to 10.
			if(isOneReceiveLuck)
			{
				remainLuckTime -= 1;
			}
			else
			{
				remainLuckTime -= 10;
			}
			remainLuckTime = (remainLuckTime + 10)%10;
			if(remainLuckTime == 0)
			{
				remainLuckTime = 10;
			}
			OpenTreasure.Instance.TreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{remainLuckTime.ToString()});
			OpenTreasure.Instance.ActTreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{remainLuckTime.ToString()});
		}

		/// <summary>
		/// Only soul jade changes update the spirit label; other resources are ignored.
		/// </summary>
		private void Sync(int resource_id, long resource_value, int resource_change, int resource_from)
		{
			if (resource_id == (int)ResType.SOUL_JADE)
			{
				OpenTreasure.Instance.lblSpirit.text = resource_value.ToString();
			}
		}

		/// <summary>
		/// Requests the ranking data and sets the flag so the reply opens the scoreboard.
		/// </summary>
		private void OnLookupRankDetail(string e)
		{
			MsgGift.SendActivityIntegral(IntegralType.EQUIP);
			openScoreBoard = true;
		}

		/// <summary>
		/// Asks for the equipment exchange shop tab.
		/// </summary>
		private void OnExchange(string e)
		{
			MsgShop.SendFindShopLab(MsgShop.ShopType.EXCHANGE_EQUIPMENT, MsgShop.ShopTagType.other);
		}

		/// <summary>
		/// Set only by OnLookupRankDetail, so replies nobody asked for update labels but never open
		/// the scoreboard. A reply without valid start and end times leaves it set.
		/// </summary>
		private bool openScoreBoard = false;
		/// <summary>
		/// Always writes the fragment count to the spirit label; the rest needs both times above 0.
		/// </summary>
		private void OnActivityRankInfoResponse(ActivityIntegralResponse response)
		{
			OpenTreasure.Instance.lblSpirit.text = response.fragment.ToString();
			if (response.start_time > 0 && response.end_time > 0)
			{
				DateTime beginTime = TimeMgr.FormatStamp(response.start_time);
				DateTime endTime = TimeMgr.FormatStamp(response.end_time);
				// Start is inclusive and end exclusive; the deadline joins year, month, day and
				// hour as "Y.M.D-H".
				if (App.game.timeMgr.DtResult >= beginTime && App.game.timeMgr.DtResult < endTime)
				{
					// 有兑换活动开启
					OpenTreasure.Instance.transActivity.localScale = Vector3.one;
					OpenTreasure.Instance.lblActivityDeadline.text = endTime.Year.ToString() + '.' + endTime.Month + '.' + endTime.Day + '-' + endTime.Hour;
				}
				if (openScoreBoard)
				{
					openScoreBoard = false;

					// 查看积分榜
					ExchageFrame.Register();
					App.game.guiMgr.ShowFrame("Exchange", false);
					ExchangeView.ExchangeRank rankView = ExchageFrame.Instance.rankItems;
					rankView.rankItems = new List<ExchangeView.ExchangeRankItem>();
					List<gift.ActivityIntegralResponse.IntegralInfo> rankInfo = response.infos;
					gift.ActivityIntegralResponse.IntegralInfo playerInfo = GetPlayerRankInfo(rankInfo);

					rankView.spirit = response.fragment;
					rankView.deadline = endTime.Year.ToString() + '.' + endTime.Month + '.' + endTime.Day + '-' + endTime.Hour;
					if (playerInfo == null)
					{
						rankView.myRank = 0;
					}
					else
					{
						rankView.myRank = playerInfo.rank;
					}
					rankView.myScore = response.integral;
					rankView.resourceIcon = CommonTools.GetPackageResIconName((int)ItemInstance.type.resources, (int)ResType.SOUL_JADE);

					// Sorts ascending by rank, so rank 1 comes first in the list.
					rankInfo.Sort((gift.ActivityIntegralResponse.IntegralInfo lhs, gift.ActivityIntegralResponse.IntegralInfo rhs) =>
						{
							if (lhs.rank < rhs.rank)
								return -1;
							else if (lhs.rank == rhs.rank)
								return 0;
							else
								return 1;
						});

					// Bonus rows come from the integral table rows of type 1 and are looked up per
					// rank by GetExchangeRankBonus.
					List<s_integral_info.s_integral_info_data> rankBonus = s_integral_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { "1" });
					// 显示排行榜
					foreach (var item in rankInfo)
					{
						ExchangeView.ExchangeRankItem exchangeRankItem = new ExchangeView.ExchangeRankItem();
						exchangeRankItem.name = item.role_name;
						exchangeRankItem.rank = item.rank;
						exchangeRankItem.score = item.integral.ToString();
						exchangeRankItem.bonus = GetExchangeRankBonus(item.rank, rankBonus).ToString();
						exchangeRankItem.resourceIcon = rankView.resourceIcon;
						rankView.rankItems.Add(exchangeRankItem);
					}

					ExchangeView.Instance.UpdateView(rankView);
					ExchangeView.Instance.lblBoard.text = App.game.multiLangMgr.GetText((int)LanguageTextType.LOTTERY_EXCHANGE_BOARD);
				}
			}
		}
	}
}
