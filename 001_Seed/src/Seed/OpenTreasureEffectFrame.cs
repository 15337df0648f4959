/*
 * Runs the popup that shows the results of opening a treasure. Start hides the effect view. Each
 * server response to a draw goes to ResponseFindLucky, which shuffles the results, fills one slot
 * per item, plays the animation and updates the draw counter on OpenTreasureFrame. The One and Ten
 * buttons send the next draw request. Which request they send depends on the openTreasureType and
 * acitivityId stored by the last response. Confirm lets the parent frame know, then closes and
 * unregisters this frame.
 */
namespace Seed
{
	using lib;
	using UnityEngine;
	using System;
	using System.Collections.Generic;

	class OpenTreasureEffectFrame : GUIFrame {

		/// <summary>
		/// Starts as Normal and is overwritten by each ResponseFindLucky; the One and Ten handlers
		/// read it to choose which request to send.
		/// </summary>
		private MsgGift.OpenTreasureTypeE openTreasureType = MsgGift.OpenTreasureTypeE.Normal;
		/// <summary>
		/// Start sets this to the first 1-based table id whose level range holds the player's
		/// level; if no row matches, it stays 0.
		/// </summary>
		private int treasureId=0;

		public int currentId = 0;
		public int acitivityId = 0;
		public int RefreshHour = 0;
		public OpenTreasureEffectFrame() { }
		/// <summary>
		/// Static handle to the live frame, set in RegisterEvents and cleared in UnRegisteEvents.
		/// </summary>
		public static OpenTreasureEffectFrame Instance = null;

		/// <summary>
		/// The frame is registered under the name "OpenTreasureEffect"; bShow shows it right away.
		/// </summary>
		public static void Register(bool bShow) {
			App.game.guiMgr.RegisterFrame<OpenTreasureEffectFrame>("OpenTreasureEffect");
			if (bShow)
				App.game.guiMgr.ShowFrame("OpenTreasureEffect", false);
		}
		
		public static void UnRegister() {
			App.game.guiMgr.UnRegisterFrame("OpenTreasureEffect", false);
		}

		public override void RegisterEvents() {
			Instance = this;

			App.game.guiMgr.RegisterEvent("OpenTreasureEffect_One", new GUIMgr.ButtonEvent(OpenTreasureEffect_One));
			App.game.guiMgr.RegisterEvent("OpenTreasureEffect_Ten", new GUIMgr.ButtonEvent(OpenTreasureEffect_Ten));
			App.game.guiMgr.RegisterEvent("OpenTreasureEffect_Confirm", new GUIMgr.ButtonEvent(OpenTreasureEffect_Confirm));
			App.game.guiMgr.RegisterEvent("OpenTreasureEffect_EffectClickItem", new GUIMgr.ButtonEvent(OpenTreasureEffect_EffectClickItem));

			App.game.guiMgr.RegisterEvent("OpenTreasureEffect_Skip", new GUIMgr.ButtonEvent(OpenTreasureEffect_Skip));

			// The effect view calls these delegates to play its sounds; UnRegisteEvents sets them
			// back to null so the view keeps no reference to this frame.
			OpenTreasureEffect.Instance.playOneMusic = PlayOneMusic;
			OpenTreasureEffect.Instance.playTenMusic = PlayTenMusic;
			OpenTreasureEffect.Instance.playEffectMusic = PlayEffectMusic;
		
		}

		public override void UnRegisteEvents() {

			OpenTreasureEffect.Instance.playOneMusic = null;
			OpenTreasureEffect.Instance.playTenMusic = null;
			OpenTreasureEffect.Instance.playEffectMusic = null;

			Instance = null;
			App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_One");
			App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_Ten");
			App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_Confirm");
			App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_EffectClickItem");
			App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_Skip");
		}

		public override void Start() {
			base.Start();
			// int.Parse throws if the config value is not a number.
			RefreshHour = int.Parse( SysDef.GetConfig("system_daily_refresh_hour"));

			int Count = s_treasure_info.GetDataCount();
			s_treasure_info.s_treasure_info_data temp = null;
			// Probes ids 1..Count and stops at the first row whose level_min..level_max range
			// includes the current level.
			for (int i = 0; i < Count;i++ )
			{
				temp = s_treasure_info.GetDataById(i + 1);
				if (temp != null && temp.level_min <= App.game.localUserData.Level && temp.level_max >= App.game.localUserData.Level) {
					treasureId = i + 1;
					break;
				}
			}
			if (OpenTreasureFrame.Instance != null) {
				OpenTreasure.Instance.SetIsTreasure(true);
				// The preview title uses the level rounded down to a multiple of ten, for example
				// level 37 gives 30.
				OpenTreasure.Instance.PreviewTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_preview_title", new string[] { (App.game.localUserData.Level / 10 *10) .ToString()});
			}
			
			// The effect starts at zero scale with its textures disabled, so nothing shows until
			// ResponseFindLucky enables them.
			OpenTreasureEffect.Instance.gameObject.transform.localScale = Vector3.zero;
			OpenTreasureEffect.Instance.effectObj.SetActive(false);
			UITexture[] Textures = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
			for (int i = 0; i < Textures.Length; i++) {
				Textures[i].enabled = false;
			}

			OpenTreasureEffect.Instance.congratulation = App.game.multiLangMgr.GetText("openTreasure_congratulation", null);
		}

		#region GUI callback
		public override void Update() {
			base.Update();
		}
		#endregion

		private void OpenTreasureEffect_One(string msg) {		
			if(OpenTreasureFrame.Instance == null) return;

			// ResponseFindLucky reads this flag to decide whether to take 1 or 10 off
			// remainLuckTime.
			OpenTreasureFrame.Instance.isOneReceiveLuck = true;
			OpenTreasureFrame.Instance.isFreeReceive = false;
			
			// Activity draws send acitivityId from the last response; every other type sends
			// currentId.
			if(openTreasureType == MsgGift.OpenTreasureTypeE.EquipActivity) {
				MsgGift.SendReceiveLucky(this.openTreasureType, false, acitivityId);
			}else {
				MsgGift.SendReceiveNormalLucky(currentId,false,false);
			}			
		}

		private void OpenTreasureEffect_Ten(string msg) {
		
			if(OpenTreasureFrame.Instance == null) return;

			OpenTreasureFrame.Instance.isOneReceiveLuck = false;
			OpenTreasureFrame.Instance.isFreeReceive = false;

			if(openTreasureType == MsgGift.OpenTreasureTypeE.EquipActivity) {
				MsgGift.SendReceiveLucky(this.openTreasureType, true, acitivityId);
			}else {
				MsgGift.SendReceiveNormalLucky(currentId,true,false);
			}

		}

		private void OpenTreasureEffect_Skip(string msg){
			OpenTreasureEffect.Instance.StropItween();
		}

		private void OpenTreasure_ClickItem(string msg)
		{
			// Turns the button's page-relative index into an absolute one: on page 2 with 8 per
			// page, msg "3" gives 2*8+3 = 19.
			int index = int.Parse(msg);
			index = OpenTreasureObjsController.Instance.curPageNum * OpenTreasureObjsController.Instance. GetPerpageCount() + index;
			OpenTreasureItem temp = OpenTreasureObjsController.Instance.GetItemByIndex(index);
			if (temp.objItemID >= 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(temp.objItemID, temp.icon.transform.position, (int)ItemBagType.ITEM);
			}
		}

		private void OpenTreasureEffect_EffectClickItem(string msg)
		{
			int index = int.Parse(msg);
			// Resource slots have objItemID set to 0, so this check shows tooltips only for item
			// and pet slots.
			if (OpenTreasureEffect.Instance.EffectItemsList[index].objItemID > 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(OpenTreasureEffect.Instance.EffectItemsList[index].objItemID, OpenTreasureEffect.Instance.EffectItemsList[index].icon.transform.position, (int)ItemBagType.ITEM);
			}
		}

		/// <summary>
		/// Set_ispurchase runs before closing, while the parent frame is still reachable.
		/// </summary>
		void OpenTreasureEffect_Confirm(string msg) {

			if (OpenTreasureFrame.Instance != null)
			{
				OpenTreasureFrame.Instance.Set_ispurchase();
			}
			App.game.guiMgr.CloseFrame("OpenTreasureEffect");
			UnRegister();
		}
		
		public void ResponseFindLucky(bool isFree) { 
		
		}
		
		/// <summary>
		/// Shuffles the four parallel arrays with the same swaps so each position keeps its type,
		/// id, count and flag together. Every array must be at least as long as itemTypes. Each
		/// swap target comes from Next(0, lastIndex), which is in 0..Length-2; with one element,
		/// Next(0,0) returns 0, so nothing is swapped.
		/// </summary>
		private void IntRandom(ref lib.ItemType[] itemTypes, ref int[] item, ref int[] itemNum, ref bool[] fashionUp ){
			System.Random random = new System.Random();
			int randomVale = 0;
			lib.ItemType temp1 = (lib.ItemType)0;
			int temp2 = 0;
			int temp3 = 0;
			bool temp4 = false;
			int lastIndex = itemTypes.Length - 1;
			for (int i = 0; i < itemTypes.Length; i++ ) {
				randomVale=random.Next(0, lastIndex);
				if (randomVale != i){
					temp1 = itemTypes[i];
					itemTypes[i] = itemTypes[randomVale];
					itemTypes[randomVale] = temp1;
					temp2 = item[i];
					item[i] = item[randomVale];
					item[randomVale] = temp2;
					temp3 = itemNum[i];
					itemNum[i] = itemNum[randomVale];
					itemNum[randomVale] = temp3;
					temp4 = fashionUp[i];
					fashionUp[i] = fashionUp[randomVale];
					fashionUp[randomVale] = temp4;
				}
			}
		}
		public void ResponseFindLucky(MsgGift.OpenTreasureTypeE type, lib.ItemType[] itemTypes, int[] item, int[] itemNum, int id, bool[] fashionUp) { 
			// The type and id are saved before the null check, so the next One or Ten press uses
			// them even if the parent frame is gone.
			this.acitivityId = id;
			this.openTreasureType = type;
			
			if (OpenTreasureFrame.Instance == null) return;
			
			IntRandom(ref itemTypes, ref item, ref itemNum,ref fashionUp);
			
			if (type == MsgGift.OpenTreasureTypeE.EquipCostRes)
			{
				OpenTreasure.Instance.SetIsResFree(false);
			}
			else if (type == MsgGift.OpenTreasureTypeE.Normal)
			{
				OpenTreasure.Instance.SetIsFree(false);
			}

			// The skip button is shown only when there is more than one item to animate.
			if (item.Length > 1)
			{
				OpenTreasureEffect.Instance.skip.localScale = Vector3.one;
			}
			else {
				OpenTreasureEffect.Instance.skip.localScale = Vector3.zero;

			}

			OpenTreasureEffect.Instance.effectObj.SetActive(true);
			UITexture[] Textures = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
			for(int i = 0; i < Textures.Length; i ++){
				Textures[i].enabled=true;
			}

			// Comma-separated bigtype ids whose items get the highlight background at quality 4 or
			// above; each entry is parsed with int.Parse.
			string[] bigtypes = SysDef.GetConfig("openTreasure_high_quality").Split(',');

			OpenTreasureEffect.Instance.CreateItems(item.Length);
			int itemId = 0;
			string icon = string.Empty;
			int quality = 1;
			string title = string.Empty;
			bool isChip = false;
			s_item_info.s_item_info_data temp;
			List<s_resources_info.s_resources_info_data> resourceInfo;
			for (int i = 0; i < item.Length; ++i) {
				// quality and isChip are reset for each slot, but icon and title carry over from
				// the previous slot when a resource has no table row.
				quality = 1;
				isChip = false;
				switch (itemTypes[i]) {
					case lib.ItemType.Resource:{
						// Resources are looked up by their type field, matched against the item
						// id, and the first matching row supplies the icon and name.
						resourceInfo = s_resources_info.GetDataByQuery(new string[]{
						"type"}, new string[]{
						"=="}, new string[]{
						item[i].ToString()});
						OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
						OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = 0;
						if (resourceInfo.Count > 0)
						{
							icon = resourceInfo[0].icon;
							title = App.game.multiLangMgr.GetText(resourceInfo[0].name, null);
						}
						break;
					}
					case lib.ItemType.Pets:
					case lib.ItemType.Goods:{
						temp = s_item_info.GetDataById(item[i]);
						icon = temp.icon;
						title = App.game.multiLangMgr.GetText(temp.name, null);
						quality = temp.quality;
						// Any item or pet above quality 3 sets a flag on CommentFrame.
						if (quality > 3)
						{
							CommentFrame.SetTreasurequalitygreaterthan3(true);
						}
						int j = 0;
						// After the loop, j < bigtypes.Length only if the item's bigtype is listed
						// in the config.
						for (; j < bigtypes.Length; ++j)
						{
							if (int.Parse(bigtypes[j]) == temp.bigtype)
							{
								break;
							}
						}
						if (j < bigtypes.Length && quality >= 4)
						{
							OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = true;
						}
						else 
						{
							OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
						}
						// Items with bigtype 3 show the chip overlay icon.
						if (temp.bigtype == 3)
						{
							isChip = true;
						}
						OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = item[i];
						break;
					}
				}
				OpenTreasureEffect.Instance.EffectItemsList[i].icon.SetTexture(icon);
				OpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(quality);
				OpenTreasureEffect.Instance.EffectItemsList[i].iconChip.enabled = isChip;
				// Quality 1 titles get an explicit color tag; higher qualities keep the plain
				// text, and SetQuality styles the slot.
				if (quality > 1)
				{
					OpenTreasureEffect.Instance.EffectItemsList[i].Title = title;
				}
				else 
				{
					OpenTreasureEffect.Instance.EffectItemsList[i].Title = "[eeffbd]" + title + "[-]";
				}
				
				OpenTreasureEffect.Instance.EffectItemsList[i].ItemNum.text = "x" + itemNum[i];
				OpenTreasureEffect.Instance.EffectItemsList[i].SetFashionUp(fashionUp[i]);
			}
			OpenTreasureEffect.Instance.Play();
			// Keeps the counter in 1..10. For example, 7 with a single draw gives 6, and (6+10)%10
			// = 6. A ten-draw from 7 gives -3, and (-3+10)%10 = 7. A single draw from 1 gives 0,
			// which is then reset to 10.
			if(OpenTreasureFrame.Instance.isOneReceiveLuck) {
				OpenTreasureFrame.Instance.remainLuckTime--;
			}else {
				OpenTreasureFrame.Instance.remainLuckTime-=10;
			}

			OpenTreasureFrame.Instance.remainLuckTime = (OpenTreasureFrame.Instance.remainLuckTime+10)%10;
			if(OpenTreasureFrame.Instance.remainLuckTime == 0) {
				OpenTreasureFrame.Instance.remainLuckTime = 10;
			}
			
			if(OpenTreasureFrame.Instance != null) {
				// The counter's label matches the draw type: EquipCostRes updates the resource
				// title and Normal updates the normal title.
				if(type == MsgGift.OpenTreasureTypeE.EquipCostRes) {
					OpenTreasure.Instance.SetIsResFree(false);
					OpenTreasure.Instance.ResTreasureTitleLabel.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{OpenTreasureFrame.Instance.remainLuckTime.ToString()});
				}else if(type == MsgGift.OpenTreasureTypeE.Normal) {
					OpenTreasure.Instance.SetIsFree(false);
					OpenTreasure.Instance.TreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip",new string[]{OpenTreasureFrame.Instance.remainLuckTime.ToString()});
				}
			}
			
		}

		/// <summary>
		/// This handler and the two below are handed to the effect view in RegisterEvents; each
		/// plays a named menu sound.
		/// </summary>
		private void PlayOneMusic()
		{
			App.game.guiMgr.PlayMenuSound("OpenTreasureOneMusic");
		}

		private void PlayTenMusic()
		{
			App.game.guiMgr.PlayMenuSound("OpenTreasureTenMusic");
		}

		private void PlayEffectMusic()
		{
			App.game.guiMgr.PlayMenuSound("pet_zhaohuan");
		}
	}
}
