/*
 * Drives the treasure-draw effect screen by relaying UI events and draw results to the
 * `JPTreasureEffect` view. `RegisterEvents` stores this frame as the static `Instance`, binds the
 * named UI events to the handlers below and gives the view four sound callbacks; `UnRegisteEvents`
 * undoes all of that. `ResponseReceiveLucky` takes a draw result, remembers the treasure type and
 * ticket flag, fills in the cost display, shuffles the results, builds one effect item per result
 * and starts playback. The one-draw and ten-draw handlers check the player's currency against the
 * displayed cost, then send a new draw request using the remembered type. Because that type is
 * only set by a response, a repeat draw reuses whatever the last response stored.
 */
using System;
using System.Collections.Generic;
namespace Seed
{
	class JPTreasureEffectFrame : GUIFrame
	{
		public JPTreasureEffectFrame()
		{
		}

        /// <summary>
        /// Set in `RegisterEvents` and cleared in `UnRegisteEvents`, so it is non-null only while
        /// the frame's events are bound.
        /// </summary>
        public static JPTreasureEffectFrame Instance = null;

		/// <summary>
		/// The frame name "JPTreasureEffect" must match the one used by `UnRegister` and
		/// `CloseFrame` in `Close`.
		/// </summary>
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<JPTreasureEffectFrame>("JPTreasureEffect");			

		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("JPTreasureEffect");

		}

        /// <summary>
        /// Treasure id from the last `ResponseReceiveLucky`; it stays 0 until a response arrives
        /// and is sent back by both draw handlers.
        /// </summary>
        int openTreasureType = 0;

        /// <summary>
        /// True only when the response said ticket and the local user still has at least one
        /// treasure ticket.
        /// </summary>
        bool isTicket = false;

		/// <summary>
		/// The four sound delegates are assigned on `JPTreasureEffect.Instance`, so that view must
		/// already exist when this runs.
		/// </summary>
		public override void RegisterEvents()
		{
            Instance = this;
			App.game.guiMgr.RegisterEvent("JPTreasureEffect_OneTreasure", this.JPTreasureEffect_OneTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasureEffect_TenTreasure", this.JPTreasureEffect_TenTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasureEffect_Skip", this.JPTreasureEffect_Skip);
            App.game.guiMgr.RegisterEvent("JPTreasureEffect_Sure", this.JPTreasureEffect_Sure);
            App.game.guiMgr.RegisterEvent("JPTreasureEffect_ShowItem", this.JPTreasureEffect_ShowItem);
            App.game.guiMgr.RegisterEvent("JPTreasureEffect_ClickItem", this.JPTreasureEffect_ClickItem);
            JPTreasureEffect.Instance.playOneMusic = PlayOneMusic;
            JPTreasureEffect.Instance.playEffectMusic = PlayEffectMusic;
            JPTreasureEffect.Instance.playGirlMusic = PlayGirlMusic;
            JPTreasureEffect.Instance.playBgMusic = PlayBgMusic;
		}

		/// <summary>
		/// Clearing the delegates leaves the view holding no references to this frame's methods
		/// after it closes.
		/// </summary>
		public override void UnRegisteEvents()
		{
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("JPTreasureEffect_OneTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasureEffect_TenTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasureEffect_Skip");
            App.game.guiMgr.UnRegisterEvent("JPTreasureEffect_Sure");
            App.game.guiMgr.UnRegisterEvent("JPTreasureEffect_ClickItem");
            App.game.guiMgr.UnRegisterEvent("JPTreasureEffect_ShowItem");
            JPTreasureEffect.Instance.playOneMusic = null;
            JPTreasureEffect.Instance.playEffectMusic = null;
            JPTreasureEffect.Instance.playGirlMusic = null;
            JPTreasureEffect.Instance.playBgMusic = null;
		}

        /// <summary>
        /// `msg` is the clicked item's index as a decimal string, and `int.Parse` throws if it is
        /// not one. A tooltip is shown only when the item's `itemId` is above 0, placed at that
        /// item's `equipIcon` position.
        /// </summary>
        private void JPTreasureEffect_ClickItem(string msg)
        {
            int itemIndex = int.Parse(msg);
            if (JPTreasureEffect.Instance.EffectItemsList[itemIndex].itemId > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(JPTreasureEffect.Instance.EffectItemsList[itemIndex].itemId, JPTreasureEffect.Instance.EffectItemsList[itemIndex].equipIcon.transform.position, 5);
            }
        }

        /// <summary>
        /// `msg` is a pet type, the same string `ResponseReceiveLucky` stores in
        /// `showItemEvent.Tag`. Only the first pet-info row and the first evolution row for that
        /// type are used, and either lookup returning an empty list makes the `[0]` access throw.
        /// </summary>
        private void JPTreasureEffect_ShowItem(string msg)
        {
            int petType = int.Parse(msg);
            List<s_pet_info_info.s_pet_info_info_data> petInfoList = s_pet_info_info.GetDataByQuery(new string[]{"type"},new string[]{"=="},new string[]{petType.ToString()});
            List<s_pet_evolution_info.s_pet_evolution_info_data> petEvoInfoList = s_pet_evolution_info.GetDataByQuery(new string[]{"pet_id"},new string[]{"=="},new string[]{petInfoList[0].type.ToString()});
            // Cleared before the pet bag frame is registered and shown.
            PetBagShow.displayReceiveEffect = false;
            PetBagShowFrame.Register();
            App.game.guiMgr.ShowFrame("PetBagShow", true);
            PetBagShow.Instance.lookupItem.cardFrame.spriteName = CommonTools.getPetIconBgByRarity(petInfoList[0].rarity);
            PetBagShow.Instance.lookupItem.SetStatus(PetBagItem.CardState.SUMMON_SUCCESS);
            PetBagShow.Instance.lookupItem.Icon.SetTexture(petInfoList[0].card_image);
            PetBagShow.Instance.lookupItem.spiritIcon.SetTexture(petInfoList[0].icon);
            PetBagShow.Instance.lookupItem.petName.text = App.game.multiLangMgr.GetText(petEvoInfoList[0].name);
            // `grow_pic` is a comma-separated list, and its parts are passed to `SetStar` as an
            // array.
            PetBagShow.Instance.lookupItem.SetStar(petInfoList[0].grow_pic.Split(','));
            PetBagShow.Instance.lookupItem.gameObject.transform.localPosition = UnityEngine.Vector3.zero;
            PetBagShow.Instance.petName.gameObject.SetActive(false);
            PetBagShow.Instance.ChangePetRotation(PetBagShow.Instance.lookupItem.gameObject);
        }

        /// <summary>
        /// Which currency the cost is checked against depends on the cost icon's sprite name. The
        /// cost itself is parsed from the label text. Example: cost 300 with 200 blue and 50 red
        /// diamonds gives 300 &gt; 250, so the recharge tip shows and no request is sent.
        /// </summary>
        private void JPTreasureEffect_OneTreasure(string msg)
        {
            if (JPTreasureEffect.Instance.oneCostIcon.spriteName.Equals("coin_icon"))
            {
                if (int.Parse(JPTreasureEffect.Instance.oneCostLabel.text) > (int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red)
                {
                    Seed.CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                    return;
                }
            }
            else if (JPTreasureEffect.Instance.oneCostIcon.spriteName.Equals("jingshi_icon"))
            {
                // If the player is short of crystal, the frame closes instead of showing a tip. A
                // sprite name other than these two skips the check entirely.
                if (int.Parse(JPTreasureEffect.Instance.oneCostLabel.text) > App.game.localUserData.Crystal)
                {
                    Close();
                    return;
                }
            }
            // `false` marks a single draw, and the stored ticket flag is passed along with it.
            MsgGift.SendReceiveNormalLucky(openTreasureType, false, Instance.isTicket);
        }

        /// <summary>
        /// Works the same as the one-draw check but reads the ten-draw icon and label, and the
        /// request carries no ticket flag.
        /// </summary>
        private void JPTreasureEffect_TenTreasure(string msg)
        {
            if (JPTreasureEffect.Instance.tenCostIcon.spriteName.Equals("coin_icon"))
            {
                if (int.Parse(JPTreasureEffect.Instance.tenCostLabel.text) > (int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red)
                {
                    Seed.CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                    return;
                }
            }
            else if (JPTreasureEffect.Instance.tenCostIcon.spriteName.Equals("jingshi_icon"))
            {
                if (int.Parse(JPTreasureEffect.Instance.tenCostLabel.text) > App.game.localUserData.Crystal)
                {
                    Close();
                    return;
                }
            }
            MsgGift.SendReceiveNormalLucky(openTreasureType, true);
        }

        private void JPTreasureEffect_Skip(string msg)
        {
            JPTreasureEffect.Instance.StopItween();
        }

        private void JPTreasureEffect_Sure(string msg)
        {
            Close();
        }

        /// <summary>
        /// Unregisters the frame type first, then closes the open frame by the same name.
        /// </summary>
        private void Close()
        {
            UnRegister();
            App.game.guiMgr.CloseFrame("JPTreasureEffect");
        }

        /// <summary>
        /// Shuffles the four parallel arrays in place with identical swaps, so index i still pairs
        /// a type, item id, count and fashion flag after shuffling. `random.Next(0, n)` excludes
        /// `n`, so partners come from 0 to `Length-2`; with 10 items, i = 9 swaps with a slot from
        /// 0 to 8. With one item, `n` is 0, `Next` returns 0 and equals i, so nothing moves.
        /// </summary>
        private void IntRandom(ref lib.ItemType[] itemTypes, ref int[] item, ref int[] itemNum, ref bool[] fashionUp)
        {
            Random random = new Random();
            int randomIndex = 0;
            lib.ItemType tempType = 0;
            int tempItem = 0;
            int tempItemNum = 0;
            bool tempFashionUp = false;
            int n = itemTypes.Length - 1;
            for (int i = 0; i < itemTypes.Length; i++)
            {

                //生成随机数
                randomIndex = random.Next(0, n);
                // A swap with itself would change nothing, so it is skipped.
                if (randomIndex == i)
                {
                    continue;
                }
                //交换两个数
                tempType = itemTypes[i];
                itemTypes[i] = itemTypes[randomIndex];
                itemTypes[randomIndex] = tempType;
                tempItem = item[i];
                item[i] = item[randomIndex];
                item[randomIndex] = tempItem;
                tempItemNum = itemNum[i];
                itemNum[i] = itemNum[randomIndex];
                itemNum[randomIndex] = tempItemNum;
                tempFashionUp = fashionUp[i];
                fashionUp[i] = fashionUp[randomIndex];
                fashionUp[randomIndex] = tempFashionUp;
            }
        }

        /// <summary>
        /// `type` selects the treasure-activity row that supplies the one-draw and ten-draw costs
        /// and, from the first comma-separated field of `resources_info`, the cost icon.
        /// </summary>
        public void ResponseReceiveLucky(int type, lib.ItemType[] itemTypes, int[] item, int[] itemNum, bool[] fashionUp, bool ticket = false)
        {
            s_treasure_huodong_info.s_treasure_huodong_info_data treasureData = s_treasure_huodong_info.GetDataById(type);
            openTreasureType = type;
            Instance.isTicket = ticket;
            // Downgrades a ticket response to a normal draw when the player holds no tickets.
            if (App.game.localUserData.treasureTicket <= 0)
            {
                Instance.isTicket = false;
            }
            // Both cost-icon arguments are computed the same way, from the same resource id.
            JPTreasureEffect.Instance.SetCostInfo(treasureData.one_bluediamond.ToString(), treasureData.ten_bluediamond.ToString(), CommonTools.GetPackageResIconName((int)lib.ItemType.Resource, int.Parse(treasureData.resources_info.Split(',')[0])), CommonTools.GetPackageResIconName((int)lib.ItemType.Resource, int.Parse(treasureData.resources_info.Split(',')[0])), Instance.isTicket); ;
            IntRandom(ref itemTypes, ref item, ref itemNum, ref fashionUp);
            // A single result hides the skip control by scaling it to zero. Several results show
            // it at full scale. `EffectItemsList` must end up with at least `item.Length` entries
            // for the loop below.
            if (item.Length == 1)
            {
                JPTreasureEffect.Instance.CreateItems(1);
                JPTreasureEffect.Instance.skipTra.localScale = UnityEngine.Vector3.zero;
            }
            else
            {
                JPTreasureEffect.Instance.skipTra.localScale = UnityEngine.Vector3.one;
                JPTreasureEffect.Instance.CreateItems(item.Length);
            }
            string iconName = string.Empty;
            string iconRes = string.Empty;
            string petBoxBg = string.Empty;
            string petBoxBgLight = string.Empty;
            string itemInfoName = string.Empty;
            int quality = 1;
            string itemInfoDesc = string.Empty;
            s_item_info.s_item_info_data itemInfo;
            List<s_pet_info_info.s_pet_info_info_data> petInfoList;
            List<s_pet_evolution_info.s_pet_evolution_info_data> petEvoInfoList;
            List<s_card_box_info.s_card_box_info_data> cardBoxList;
            for (int i = 0; i < item.Length; i++)
            {
                quality = 1;
                itemInfo = s_item_info.GetDataById(item[i]);
                // Items with a positive `petid` are shown as pet cards. The first pet row, the
                // first evolution row and the first card box for the pet's rarity supply the art
                // and name.
                if (itemInfo.petid > 0)
                {
                    petInfoList = s_pet_info_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { itemInfo.petid.ToString() });
                    petEvoInfoList = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id" }, new string[] { "==" }, new string[] { itemInfo.petid.ToString() });
                    cardBoxList = s_card_box_info.GetDataByQuery(new string[] { "rarity" }, new string[] { "==" }, new string[] { petInfoList[0].rarity.ToString() });
                    iconRes = petInfoList[0].card_image;
                    petBoxBg = cardBoxList[0].Card_box;
                    iconName = petInfoList[0].icon;
                    itemInfoDesc = App.game.multiLangMgr.GetText(petEvoInfoList[0].name);
                    petBoxBgLight = cardBoxList[0].Card_box_c;
                    // Storing the pet id as the tag is what lets the ShowItem event look up this
                    // pet later.
                    JPTreasureEffect.Instance.EffectItemsList[i].showItemEvent.Tag = itemInfo.petid.ToString();
                    JPTreasureEffect.Instance.EffectItemsList[i].SetPetInfo(iconRes, iconName, petBoxBg, petBoxBgLight, itemInfoDesc, petInfoList[0].rarity, itemNum[i]);
                }
                else
                {
                    // Non-pet items use their own icon, name and quality, and `itemInfo.id` is
                    // passed so a later click can show a tooltip.
                    iconRes = itemInfo.icon;
                    itemInfoDesc = App.game.multiLangMgr.GetText(itemInfo.name);
                    quality = itemInfo.quality;
                    JPTreasureEffect.Instance.EffectItemsList[i].SetEquipInfo(itemInfoDesc, iconRes, itemNum[i], quality, fashionUp[i], itemInfo.id);
                }
            }
            // Playback starts only after every effect item has been filled.
            JPTreasureEffect.Instance.Play();
        }

        /// <summary>
        /// This and the next three methods are the callbacks handed to the view; each plays one
        /// named menu sound.
        /// </summary>
        private void PlayEffectMusic()
        {
            App.game.guiMgr.PlayMenuSound("pet_zhaohuan");
        }
        private void PlayOneMusic()
        {
            App.game.guiMgr.PlayMenuSound("OpenTreasureOneMusic");
        }
        private void PlayGirlMusic()
        {
            App.game.guiMgr.PlayMenuSound("JPTreasureGirlMusic");
        }
        private void PlayBgMusic()
        {
            App.game.guiMgr.PlayMenuSound("JPTreasureBgMusic");
        }
    }
}
