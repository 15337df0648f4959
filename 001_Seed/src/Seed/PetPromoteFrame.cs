/*
 * Runs the pet promotion popup. Init stores a pet index and resets the use-coin checkbox, then
 * UpdateInfo reads the next rank's row from s_pet_step_info. It shows how many cost items the
 * player owns against how many are needed, and prices any shortfall in blue diamonds when the
 * player's VIP level allows. The button handlers depend on the state UpdateInfo leaves in
 * hasEnoughRes, needCoin, mCostItemId and selPetIndex, so Init must run before any click. The
 * promote button sends MsgPet.SendPromote with the coin flag set or clear. ResponsePromote then
 * either raises the rank and closes the frame, or raises the success rate by one and redraws.
 */
using System;

using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    class PetPromoteFrame : GUIFrame
    {
        #region 变量
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while this
        /// frame's events are registered.
        /// </summary>
        public static PetPromoteFrame Instance = null;
        #endregion

        #region 函数
        static public void Register()
        {
            // "PetPromote" is the key shared by CloseFrame, UnRegisterFrame and every event name
            // prefix in this class, so all of them must change together.
            App.game.guiMgr.RegisterFrame<PetPromoteFrame>("PetPromote");
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetPromote");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetPromote_ClickBg", this.PetPromote_ClickBg);
            App.game.guiMgr.RegisterEvent("PetPromote_Close", this.PetPromote_Close);
            App.game.guiMgr.RegisterEvent("PetPromote_Promote", this.PetPromote_Promote);
            App.game.guiMgr.RegisterEvent("PetPromote_UseCoin", this.PetPromote_UseCoin);
            App.game.guiMgr.RegisterEvent("PetPromote_ClickItem", this.PetPromote_ClickItem);
            // A generic close of the frame is routed to PetPromote_Close, so it closes and
            // unregisters exactly as the close button does.
            App.game.guiMgr.RegisterCloseEvent("PetPromote", this.PetPromote_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetPromote_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetPromote_Close");
            App.game.guiMgr.UnRegisterEvent("PetPromote_Promote");
            App.game.guiMgr.UnRegisterEvent("PetPromote_UseCoin");
            App.game.guiMgr.UnRegisterEvent("PetPromote_ClickItem");
            App.game.guiMgr.UnRegisterCloseEvent("PetPromote");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void PetPromote_ClickBg(string msg)
        {
            // Closing and unregistering go together; after UnRegister the frame must be registered
            // again before ShowFrame can open it.
            App.game.guiMgr.CloseFrame("PetPromote");
            UnRegister();
        }

        private void PetPromote_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetPromote");
            UnRegister();
        }

        private void PetPromote_Promote(string msg)
        {
            Debuger.Log("PetPromote_Promote");
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            // There are three outcomes. With enough items the request goes out without coin. When
            // items are short and the checkbox is on, the request goes out with the flag true.
            // Otherwise only a not-enough-resource hint is shown.
            if (hasEnoughRes)
            {
                MsgPet.SendPromote(false, petInfo.Id);
            }
            else
            {
                // CheckUseCoin.enabled serves as the checkbox state. UpdateInfo and
                // PetPromote_UseCoin force it off whenever diamonds cannot cover the shortfall.
                if (PetPromote.Instance.CheckUseCoin.enabled)
                {
                    MsgPet.SendPromote(true, petInfo.Id);
                }
                else
                {
                    string text = App.game.multiLangMgr.GetText("hint_noenough_resource");
                    ObtainTipsFrame.AddStringTip(text);
                }
            }
        }

        private void PetPromote_UseCoin(string msg)
        {
            // When no items are missing, coin is never needed, so the checkbox is forced off
            // whatever msg says.
            if (hasEnoughRes)
            {
                PetPromote.Instance.CheckUseCoin.enabled = false;
            }
            else
            {
                // msg carries the checkbox state as text. Convert.ToBoolean accepts "True" or
                // "False" in any case and throws FormatException on any other text.
                if (Convert.ToBoolean(msg))
                {
                    // needCoin comes from the last UpdateInfo. For example, needCoin 30 with
                    // Diaminds_Blue 20 unticks the box and shows the not-enough-coin hint.
                    if (needCoin > App.game.localUserData.Diaminds_Blue)
                    {
                        PetPromote.Instance.CheckUseCoin.enabled = false;
                        string text = App.game.multiLangMgr.GetText("hint_noenough_coin");
                        ObtainTipsFrame.AddStringTip(text);
                    }
                    else
                    {
                        // Diamonds can cover the gap, so the label switches to the full need/need
                        // display.
                        ShowAllRes();
                    }
                }
                else
                {
                    // With the box unticked, the label goes back to the red owned/needed count.
                    ShowRes();
                }
            }
        }

        private void PetPromote_ClickItem(string msg)
        {
            // The tooltip is anchored at the cost icon's position. mCostItemId holds whatever
            // UpdateInfo last set, or 0 before the first run.
            ToolTipsMgr.Instance.CreateItemTips(mCostItemId, PetPromote.Instance.CostIcon.transform.position, 5);
        }
        #endregion

        #region 自定义函数
        public int successRate;
        /// <summary>
        /// True when the owned count of the next rank's cost item is at least the required count.
        /// It is recomputed on every UpdateInfo.
        /// </summary>
        private bool hasEnoughRes;
        /// <summary>
        /// Assigned only when the VIP gate passes and items are short; in every other case it keeps
        /// its earlier value.
        /// </summary>
        private int needCoin;

        private int mCostItemId;

        /// <summary>
        /// Index into PetMgr's pet list. Every lookup in this class uses it, and Init is the only
        /// place that sets it.
        /// </summary>
        private int selPetIndex;

        public void Init(int curPetIndex)
        {
            selPetIndex = curPetIndex;
            
            // The box is reset before UpdateInfo, so a fresh open never takes the ShowAllRes
            // branch left over from an earlier session.
            PetPromote.Instance.CheckUseCoin.enabled = false;

            //更新标签文本
            UpdateInfo();
        }

        public void UpdateInfo()
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(selPetIndex);
                
            // The rate comes from the pet record, which ResponsePromote increments on failure and
            // replaces on success.
            PetPromote.Instance.SetSuccessRate(pet.promoteSuccessRate);

            // The query selects the row whose stepNum equals rank+1, the next rank. Indexing
            // nextData[0] requires at least one matching row; an empty list would throw
            // ArgumentOutOfRangeException.
            List<s_pet_step_info.s_pet_step_info_data> nextData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" }, new string[] { "==" }, new string[] { (pet.rank + 1).ToString() });

            //消耗品
            int costItemId = nextData[0].costItemId;
            int needNum = nextData[0].costItemNum;
            mCostItemId = costItemId;
            s_item_info.s_item_info_data info = s_item_info.GetDataById(costItemId);
            PetPromote.Instance.CostIcon.SetTexture(info.icon);

            int curNum = PetMgr.Instance.GetItemById(costItemId);
            string num = string.Empty;
            // For example, owning 3 of 5 shows the 3 in red as "3/5" and sets hasEnoughRes false.
            // Owning 5 of 5 shows "5/5" and sets it true.
            if (curNum < needNum)
            {
                num = CommonTools.multiLanguageColor_red + curNum + CommonTools.multiLanguageColor_end + "/" + needNum;
                hasEnoughRes = false;
            }
            else
            {
                num = curNum + "/" + needNum;
                hasEnoughRes = true;
            }
            PetPromote.Instance.CostNumLab.text = num;



            //钻石
            if (PetMgr.Instance.promoteVip > App.game.localUserData.Vip)
            {
                // Below the required VIP level, the coin option is shown locked with "VIP" plus
                // that level. In this case needCoin and the Coin label are left untouched.
                PetPromote.Instance.SetPrivileged(false, "VIP" + PetMgr.Instance.promoteVip.ToString());
            }
            else
            {
                PetPromote.Instance.SetPrivileged(true, "VIP" + PetMgr.Instance.promoteVip.ToString());
                if (hasEnoughRes == false)
                {
                    // The s_material_info row for the cost item supplies the diamond price per
                    // missing unit in its num field, and at least one row is required.
                    List<s_material_info.s_material_info_data> materialInfo = s_material_info.GetDataByQuery(new string[] { "itemId" }, new string[] { "==" }, new string[] { costItemId.ToString() });
                    // For example, needing 5, owning 3 and a unit price of 10 gives needCoin = 2 *
                    // 10 = 20.
                    needCoin = (needNum - curNum) * materialInfo[0].num;
                    PetPromote.Instance.Coin.text = needCoin.ToString();
                    //如果钻石不足
                    if (needCoin > App.game.localUserData.Diaminds_Blue)
                    {
                        // If diamonds cannot cover the shortfall, the box is unticked and the
                        // label goes back to the red count.
                        PetPromote.Instance.CheckUseCoin.enabled = false;
                        ShowRes();
                    }
                    else
                    {
                        // If diamonds are sufficient, the player's current box state is kept, and
                        // a ticked box shows the full amount.
                        if (PetPromote.Instance.CheckUseCoin.enabled)
                        {
                            ShowAllRes();
                        }
                    }
                }
                else
                {
                    PetPromote.Instance.Coin.text = "0";
                }
            }
        }

        /// <summary>
        /// Re-reads the same next-rank row as UpdateInfo and always paints the owned count red.
        /// Callers use it only when items are short.
        /// </summary>
        private void ShowRes()
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(selPetIndex);

            List<s_pet_step_info.s_pet_step_info_data> nextData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" }, new string[] { "==" }, new string[] { (pet.rank + 1).ToString() });

            //消耗品
            int costItemId = nextData[0].costItemId;
            int needNum = nextData[0].costItemNum;

            int curNum = PetMgr.Instance.GetItemById(costItemId);
            string num = CommonTools.multiLanguageColor_red + curNum + CommonTools.multiLanguageColor_end + "/" + needNum;

            PetPromote.Instance.CostNumLab.text = num;
        }

        /// <summary>
        /// Shows need/need, such as "5/5", to present the shortfall as covered by diamonds. It does
        /// not change hasEnoughRes, so promotion still takes the coin path.
        /// </summary>
        private void ShowAllRes()
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(selPetIndex);

            List<s_pet_step_info.s_pet_step_info_data> nextData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" }, new string[] { "==" }, new string[] { (pet.rank + 1).ToString() });

            //消耗品
            int needNum = nextData[0].costItemNum;

            PetPromote.Instance.CostNumLab.text = needNum + "/" + needNum;
        }

        public void ResponsePromote(bool isSuccess)
        {
            PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(selPetIndex);

            if (isSuccess)
            {
                //更改服务器,客户端信息
                PetMgr.Instance.SetRank(selPetIndex, pet.rank + 1);
                // A promotion resets experience and level to 0.
                pet.curExp = 0;
                pet.level = 0;
                List<s_pet_step_info.s_pet_step_info_data> data = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" }, new string[] { "==" }, new string[] { (pet.rank + 1).ToString() });
                // If no step row matches, promoteSuccessRate keeps its previous value.
                if (data.Count > 0)
                {
                    pet.promoteSuccessRate = data[0].basicSuccessRate;
                }

                //更改萌宠列表显示
                PetFrame.Instance.PromoteRefreshInfo();

                //关闭萌宠晋阶界面
                App.game.guiMgr.CloseFrame("PetPromote");
                // The frame is closed and unregistered before the success hint is queued, so the
                // hint shows without this popup.
                UnRegister();

                string promoteSuccessText = App.game.multiLangMgr.GetText("hint_pet_promote_success");
                ObtainTipsFrame.AddStringTip(promoteSuccessText);
            }
            else
            {
                //更改成功提高概率
                pet.promoteSuccessRate++;
                string promoteFailText = App.game.multiLangMgr.GetText("hint_pet_promote_fail", "1");
                ObtainTipsFrame.AddStringTip(promoteFailText);

                UpdateInfo();
            }
        }





        #endregion
    }
}
