/*
 * Drives the pet cultivation panel. Ranks come from s_pet_cultivate_info, and curPressIndex
 * selects one; that index is used both as the table id minus 1 and as the slot in
 * specialPropsList. Selecting a rank refreshes the property rows, bonus values and gold or
 * red-diamond cost in that order. Retain sends a cultivation request through MsgPet, choosing
 * money or coin by which check mark is on. The server reply comes back through ResponseCulture,
 * which merges the new bonuses into the stored property set by property type.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace Seed
{
    class PetCultureFrame : GUIFrame
    {
        public static PetCultureFrame Instance = null;

        /// <summary>
        /// Expected to hold one SpecialPropInfo for each cultivate row, in row order. UpdateProp,
        /// UpdateSpecialProp and GetPropByRank index it by that position.
        /// </summary>
        public ArrayList specialPropsList = new ArrayList();
        /// <summary>
        /// Highest rank index the player may select. After Init it is 0 when the table has rows and
        /// -1 when it is empty.
        /// </summary>
        int maxCanPressIndex = 0;
        int curPressIndex = 0;
        /// <summary>
        /// Cached by UpdateCost for the selected rank, so Retain can check funds without reading
        /// the table again.
        /// </summary>
        int needMoney = 0;
        int needCoin = 0;

        /// <summary>
        /// Recomputed by UpdateProp. True means every property of the selected rank has reached its
        /// cap.
        /// </summary>
        bool isCultureMax = false;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetCultureFrame>("PetCulture");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetCulture", false);
        }
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetCulture_ClickBg", PetCulture_ClickBg);
            App.game.guiMgr.RegisterEvent("PetCulture_Close", PetCulture_Close);
            App.game.guiMgr.RegisterEvent("PetCulture_Rank", PetCulture_Rank);
            App.game.guiMgr.RegisterEvent("PetCulture_useMoney", PetCulture_useMoney);
            App.game.guiMgr.RegisterEvent("PetCulture_useCoin", PetCulture_useCoin);
            App.game.guiMgr.RegisterEvent("PetCulture_Retain", PetCulture_Retain);

            // The frame's own close action goes to the same handler as the PetCulture_Close event.
            App.game.guiMgr.RegisterCloseEvent("PetCulture", PetCulture_Close);
        }
        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("PetCulture_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetCulture_Close");
            App.game.guiMgr.UnRegisterEvent("PetCulture_Rank");
            App.game.guiMgr.UnRegisterEvent("PetCulture_useMoney");
            App.game.guiMgr.UnRegisterEvent("PetCulture_useCoin");
            App.game.guiMgr.UnRegisterEvent("PetCulture_Retain");

            App.game.guiMgr.UnRegisterCloseEvent("PetCulture");
        }
        public override void Start()
        {
            base.Start();
            Init();
        }
        public override void Update()
        {
            base.Update();
        }

        void PetCulture_ClickBg(string msg)
        {
            PetCulture_Close(msg);
        }

        void PetCulture_Close(string msg)
        {

        }

        void PetCulture_Rank(string msg)
        {
            int index = int.Parse(msg);
            // Clicks past maxCanPressIndex are ignored, so locked ranks cannot become selected.
            if (index > maxCanPressIndex)
                return;
            curPressIndex = index;
            PetCulture.Instance.SetRankPress(curPressIndex);
            UpdateProp();
            UpdateSpecialProp();
            UpdateCost();
        }

        void PetCulture_useMoney(string msg)
        {
            // The two check marks behave as a pair: enabling one disables the other. Retain reads
            // them to choose the payment type.
            PetCulture.Instance.CheckUseMoney.enabled = true;
            PetCulture.Instance.CheckUseCoin.enabled = false;
        }

        void PetCulture_useCoin(string msg)
        {
            PetCulture.Instance.CheckUseMoney.enabled = false;
            PetCulture.Instance.CheckUseCoin.enabled = true;
        }

        void PetCulture_Retain(string msg)
        {
            // A fully capped rank is refused before any funds are checked.
            if (isCultureMax)
            {
                string str = App.game.multiLangMgr.GetText("hint_pet_culture_max");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }

            if (PetCulture.Instance.CheckUseMoney.enabled)
            {
                // The money cost is compared against localUserData.Coin, and the coin cost against
                // Diaminds_Blue.
                if (needMoney > App.game.localUserData.Coin)
                {
                    string str = App.game.multiLangMgr.GetText("hint_noenough_money");
                    ObtainTipsFrame.AddStringTip(str);
                    return;
                }
                s_pet_cultivate_info.s_pet_cultivate_info_data cultData = s_pet_cultivate_info.GetDataById(curPressIndex + 1);
                // Mode 1 pays with money and mode 2 with coin. The rank is sent as the row's
                // needStepNum, not as the UI index.
                MsgPet.SendCulture(1, cultData.needStepNum);
            }
            else if (PetCulture.Instance.CheckUseCoin.enabled)
            {
                if (needCoin > App.game.localUserData.Diaminds_Blue)
                {
                    string str = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(str);
                    return;
                }
                s_pet_cultivate_info.s_pet_cultivate_info_data cultData = s_pet_cultivate_info.GetDataById(curPressIndex + 1);
                MsgPet.SendCulture(2, cultData.needStepNum);
            }
            else
            {
                // With neither check mark on, the not-enough-money hint is shown and nothing is
                // sent.
                string str = App.game.multiLangMgr.GetText("hint_noenough_money");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }
        }

        void Init()
        {
            int count = s_pet_cultivate_info.GetDataCount();
            s_pet_cultivate_info.s_pet_cultivate_info_data cultData = null;

            //获取宠物提升初始属性
            List<s_culture_properties_info.s_culture_properties_info_data> list = s_culture_properties_info.GetDataByQuery(
                new string[] { "type", "career" }, new string[] { "==", "==" }, new string[] { "3", App.game.localUserData.Career.ToString() });
            // properties must hold at least three comma-separated integers, or the parse below
            // throws.
            string[] str = list[0].properties.Split(',');
            int[] initProp = new int[3] { int.Parse(str[0]), int.Parse(str[1]), int.Parse(str[2]) };

            int i = 0;
            string temp = string.Empty;
            // The loop reads only the first row and then breaks. i ends at 1 when the table has
            // rows and 0 when it is empty.
            while (i < count)
            {
                cultData = s_pet_cultivate_info.GetDataById(i+1);
                i++;
                break;
            }
            maxCanPressIndex = i - 1;
            // Every row after the first is shown closed and labelled with its needStepNum. For
            // example, a count of 5 locks UI ranks 1 to 4 and leaves rank 0 selectable.
            for (; i < count; i++)
            {
                cultData = s_pet_cultivate_info.GetDataById(i+1);
                PetCulture.Instance.SetRankOpen(i, false);
                temp = CommonTools.StrNumFormNum((int)cultData.needStepNum);
                PetCulture.Instance.SetRankVal(i, temp);
            }
            // Skipped when the table is empty, because UpdateProp would then index a missing row.
            // Otherwise the first rank is selected and money payment is the default.
            if (maxCanPressIndex >= 0)
            {
                curPressIndex = 0;
                PetCulture.Instance.SetRankPress(curPressIndex);
                UpdateProp();
                UpdateSpecialProp();
                UpdateCost();

                PetCulture.Instance.CheckUseCoin.enabled = false;
                PetCulture.Instance.CheckUseMoney.enabled = true;
            }

            // The current cultivation state is requested from the server whether or not any rank
            // was set up.
            MsgPet.SendFindCulture();
        }

        void UpdateCost()
        {
            // Table ids are 1-based, so the selected index maps to row id curPressIndex + 1.
            s_pet_cultivate_info.s_pet_cultivate_info_data cultData = s_pet_cultivate_info.GetDataById(curPressIndex + 1);
            PetCulture.Instance.Money.text = cultData.costGold.ToString();
            needMoney = cultData.costGold;
            PetCulture.Instance.Coin.text = cultData.costRedDiamond.ToString();
            needCoin = cultData.costRedDiamond;
        }
        void UpdateProp()
        {
            // Starts as true and is cleared on the first property below its cap. For example, caps
            // "100,80,60" with values 100, 80 and 59 give false.
            isCultureMax = true;

            s_pet_cultivate_info.s_pet_cultivate_info_data cultData = s_pet_cultivate_info.GetDataById(curPressIndex + 1);
            // cultivateUpLimit must list at least as many caps as there are property slots,
            // because strs[i] is read for each one.
            string[] strs = cultData.cultivateUpLimit.Split(',');
            SpecialPropInfo tempProp = specialPropsList[curPressIndex] as SpecialPropInfo;
            s_common_properties_info.s_common_properties_info_data commonProp = null;
            string str = string.Empty;
            for (int i = 0; i < tempProp.specialProps.Length; i++)
            {
                commonProp = s_common_properties_info.GetDataById(tempProp.specialProps[i].type);
                str = App.game.multiLangMgr.GetText(commonProp.name);
                str += ":";
                PetCulture.Instance.SetPropTitle(i, str);
                // Each row shows the current value against the cap at the same position in the
                // limit list.
                PetCulture.Instance.SetProp(i, tempProp.specialProps[i].val, int.Parse(strs[i]));

                if (isCultureMax && tempProp.specialProps[i].val != int.Parse(strs[i]))
                    isCultureMax = false;
            }
        }
        void UpdateSpecialProp()
        {
            SpecialPropInfo tempProp = specialPropsList[curPressIndex] as SpecialPropInfo;
            for (int i = 0; i < tempProp.specialProps.Length; i++)
            {
                // Shows the pending bonus (addVal) for each property slot.
                PetCulture.Instance.SetPropAdd(i, tempProp.specialProps[i].addVal);
            }
        }

        public void ResponseCulture(SpecialPropInfo propInfo)
        {
            SpecialPropInfo prop = specialPropsList[curPressIndex] as SpecialPropInfo;
            // Entries are matched by property type, not by position. Only the first matching slot
            // is updated, and response types absent from the stored set are ignored.
            for (int i = 0; i < propInfo.specialProps.Length; i++)
            {
                for (int j = 0; j < prop.specialProps.Length; j++)
                {
                    if (prop.specialProps[j].type == propInfo.specialProps[i].type)
                    {
                        // specialProps is an array of structs, so assigning through the element
                        // changes the stored value in place.
                        prop.specialProps[j].addVal = propInfo.specialProps[i].addVal;
                        break;
                    }
                }
            }

            ResponseSaveCulture();
        }

        public void ResponseSaveCulture()
        {
        }

        public SpecialPropInfo GetProp(int index)
        {
            // The "as" cast gives null if the entry is not a SpecialPropInfo. An index past the
            // list throws.
            return specialPropsList[index] as SpecialPropInfo;
        }
        public SpecialPropInfo GetPropByRank(int rank)
        {
            s_pet_cultivate_info.s_pet_cultivate_info_data cultData = null;
            int count = s_pet_cultivate_info.GetDataCount();
            // Finds the first row whose needStepNum equals rank and returns the list entry at the
            // same position. It returns null if no row matches.
            for (int i = 0; i < count; i++)
            {
                cultData = s_pet_cultivate_info.GetDataById(i + 1);
                if (cultData.needStepNum == rank)
                {
                    return specialPropsList[i] as SpecialPropInfo;
                }
            }

            return null;
        }

        public void InitProp()
        {
            // Refreshes the property and bonus rows for the current rank without touching the
            // cost.
            UpdateProp();
            UpdateSpecialProp();
        }

        public class SpecialPropInfo
        {
            /// <summary>
            /// Always three slots. Because the element type is a struct, unset slots hold type, val
            /// and addVal of 0.
            /// </summary>
            public SpecialOnePropInfo[] specialProps = new SpecialOnePropInfo[3];
        }
        public struct SpecialOnePropInfo
        {
            public int type;
            public int val;
            public int addVal;
        }
    }
}
