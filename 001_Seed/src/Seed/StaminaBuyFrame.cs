/*
 * Runs the stamina purchase dialog. Start reads the stamina cap and the per-purchase amount from
 * config, and builds mCanBuyList, a per-purchase diamond price list, from the current VIP level's
 * comma-separated strengthbuy entry. Init and StaminaBuyOne set the purchase count, and
 * RefreshInfo uses it as an index into that list to show the next price. Once the list is used up,
 * RefreshInfo shows a VIP upsell with the next level's limit. Confirm checks the stamina cap and
 * the diamond balance before sending the purchase.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    internal class StaminaBuyFrame : GUIFrame
    {
        public static StaminaBuyFrame Instance = null;

        /// <summary>
        /// Stamina cap; it stays -1 until Start reads it from config.
        /// </summary>
        public int mTotalEnergy = -1;

        /// <summary>
        /// Purchases already made, used as the index of the next price in mCanBuyList.
        /// </summary>
        private int mBoughtCount;
        private int mOnceBuyNum;
        /// <summary>
        /// Price of each successive purchase. For a strengthbuy value of "20,40,80", the first
        /// purchase costs 20, the third costs 80, and there is no fourth.
        /// </summary>
        public List<int> mCanBuyList = new List<int>();

        #region Register/UnRegister
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<StaminaBuyFrame>("StaminaBuy");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("StaminaBuy", false);
        }
        #endregion
        #region Register/UnRegisterEvents
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("StaminaBuy_Confirm", StaminaBuy_Confirm);
            App.game.guiMgr.RegisterEvent("StaminaBuy_Cancel", StaminaBuy_Cancel);
            App.game.guiMgr.RegisterEvent("StaminaBuy_Vip", StaminaBuy_Vip);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            // Clearing here is what keeps Start's appends from piling up duplicate prices when the
            // frame is opened again.
            this.mCanBuyList.Clear();
            App.game.guiMgr.UnRegisterEvent("StaminaBuy_Confirm");
            App.game.guiMgr.UnRegisterEvent("StaminaBuy_Cancel");
            App.game.guiMgr.UnRegisterEvent("StaminaBuy_Vip");
        }
        #endregion

        public override void Start()
        {
            base.Start();
            this.mTotalEnergy = int.Parse(SysDef.GetConfig("profile_stamina_max"));
            mOnceBuyNum = int.Parse(SysDef.GetConfig("profile_stamina_buy_add"));
            //数据初始化
            s_vip_info.s_vip_info_data vipInfo = s_vip_info.GetDataById(App.game.localUserData.Vip);
            string configStr = vipInfo.strengthbuy;
            string[] configArr = configStr.Split(new char[] { ',' });
            for (int i = 0; i < configArr.Length; i++)
            {
                // int.Parse throws on any entry that is not an integer, including an empty entry
                // from a trailing comma.
                this.mCanBuyList.Add(int.Parse(configArr[i]));
            }
        }

        public override void Update()
        {

            base.Update();
        }

        void StaminaBuy_Confirm(string param)
        {
            // Stops at or above the cap before any price or balance check.
            if (App.game.localUserData.Stamina >= mTotalEnergy)
            {
                string desc = App.game.multiLangMgr.GetText("hint_stamina_limit");
                ObtainTipsFrame.AddStringTip(desc);
                return;
            }
            // Blue and red diamonds are cast to int and summed into one balance, which is compared
            // with the price at the current purchase index.
            int diamonds = (int)App.game.localUserData.Diaminds_Blue + (int)App.game.localUserData.Diaminds_Red;
            if (diamonds < mCanBuyList[mBoughtCount])
            {
                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                return;
            }
            MsgProfile.SendStaminaBuy();
        }

        void StaminaBuy_Vip(string param)
        {
            // A zero flag means the recharge screen is not offered, so only a tip is shown.
            if (App.game.localUserData.isDisplayRecharge == 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700327));
                return;
            }
            RechargeTapFrame.Register();
            App.game.guiMgr.ShowFrame("WinTap", false);
            // Opens the recharge tab on the stamina purchase type, then this dialog closes and
            // unregisters.
            RechargeTapFrame.Instance.InterChargeToRecharge((int)s_shop_info.BuyType.Stamina);//体力充值，打开充值界面
            App.game.guiMgr.CloseFrame("StaminaBuy");
            UnRegister();
        }

        void StaminaBuy_Cancel(string param)
        {
            App.game.guiMgr.CloseFrame("StaminaBuy");
            UnRegister();
        }

        public void Init(int boughtCount)
        {
            this.mBoughtCount = boughtCount;
            // RefreshInfo reads mCanBuyList and mOnceBuyNum, which Start fills, so with an empty
            // list it takes the no-purchases-left branch.
            RefreshInfo();
        }

        public void RefreshInfo()
        {
            // Time to refill, truncated to int. Example: cap 120, stamina 100, restore_time 360
            // and restore_value 1 give 20 * 360 / 60 = 120. At or above the cap the result is 0 or
            // less, so the hint text is cleared.
            int diff = (int)((int.Parse(SysDef.GetConfig("profile_stamina_max")) - App.game.localUserData.Stamina) * (float.Parse(SysDef.GetConfig("profile_stamina_restore_time")) / float.Parse(SysDef.GetConfig("profile_stamina_restore_value"))) / 60);
            if (diff > 0)
            {
                StaminaBuy.Instance.desc2.text = App.game.multiLangMgr.GetText(700483, new string[] { diff.ToString() });
            }
            else
            {
                StaminaBuy.Instance.desc2.text = string.Empty;
            }
            // Purchases left: with 3 prices and 1 bought, the next price is index 1 and the
            // remaining count shown is 2.
            if (this.mBoughtCount < mCanBuyList.Count)
            {
                StaminaBuy.Instance.ShowVip(false);
                StaminaBuy.Instance.coinLab.text = mCanBuyList[this.mBoughtCount].ToString();
                StaminaBuy.Instance.staminaLab.text = this.mOnceBuyNum.ToString();
                StaminaBuy.Instance.num.text = (this.mCanBuyList.Count - this.mBoughtCount).ToString();
                StaminaBuy.Instance.desc.text = App.game.multiLangMgr.GetText(12054);
                StaminaBuy.Instance.instruction.text = App.game.multiLangMgr.GetText(5631, new string[] { mCanBuyList[this.mBoughtCount].ToString(), this.mOnceBuyNum.ToString() });
            }
            else
            {
                StaminaBuy.Instance.ShowVip(true);
                StaminaBuy.Instance.limitLab.text = mCanBuyList.Count.ToString();

                // No purchases left, so the next VIP level's price list is checked to see whether
                // it allows more purchases.
                s_vip_info.s_vip_info_data vipInfo = s_vip_info.GetDataById(App.game.localUserData.Vip + 1);
                bool end = false;
                if (vipInfo != null)
                {
                    string configStr = vipInfo.strengthbuy;
                    string[] configArr = configStr.Split(new char[] { ',' });
                    // The same length as the current list means the next level adds no purchases,
                    // so the upsell row is hidden.
                    if (configArr.Length == mCanBuyList.Count)
                    {
                        end = true;
                    }
                    else
                    {
                        end = false;
                        StaminaBuy.Instance.VipAddObj.SetActive(true);
                        StaminaBuy.Instance.nextVipLab.text = "VIP" + (App.game.localUserData.Vip + 1).ToString();
                        StaminaBuy.Instance.nextLimitLab.text = configArr.Length.ToString();
                    }
                }
                else
                {
                    // A null row for the next level is treated like no increase, and the upsell
                    // row is hidden.
                    end = true;
                }
                if (end)
                {
                    StaminaBuy.Instance.VipAddObj.SetActive(false);
                }
            }
        }

        public void StaminaBuyOne()
        {
            // Advances to the next price after one purchase; RefreshInfo then shows that price or
            // the upsell once the list is used up.
            this.mBoughtCount = this.mBoughtCount + 1;
            RefreshInfo();
        }
    }
}
