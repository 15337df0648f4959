using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Raises the quality of the current partner by feeding it other partners. The fed partners are
    /// the cards of the FlyUp page; their quality experience is previewed on the experience bar.
    /// </summary>
    class FlyUpFrame : GUIFrame
    {
        public static FlyUpFrame Instance = null;
        
        private const int pageSize = 18;
        
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<FlyUpFrame>("FlyUp");
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("FlyUp", false);
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("FlyUp_Close", FlyUp_Close);
            App.game.guiMgr.RegisterEvent("FlyUp_ClickItem", FlyUp_ClickItem);
            App.game.guiMgr.RegisterEvent("FlyUp_Sure", FlyUp_Sure);
            App.game.guiMgr.RegisterCloseEvent("FlyUp", FlyUp_Close);
        }
        
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("FlyUp_Close");
            App.game.guiMgr.UnRegisterEvent("FlyUp_ClickItem");
            App.game.guiMgr.UnRegisterEvent("FlyUp_Sure");
            App.game.guiMgr.UnRegisterCloseEvent("FlyUp");
        }
        
        public override void Start()
        {
            base.Start();
            CardMgr.Instance.ClearFlyMatItem();
            UpdateParnters(true);
            UpdateProps();
            UpdateCurPartnerItem();
            UpdateAfterPartnerItem();
        }
        
        /// <summary>
        /// The partners picked and the preview go back to none.
        /// </summary>
        private void FlyUp_Close(string msg)
        {
            CardMgr.Instance.ResetPartnerState();
            PartnerInfo info = CurPartner();
            if (info != null)
            {
                info.power_tempexp = info.power_exp;
            }
            App.game.guiMgr.CloseFrame("FlyUp");
            UnRegister();
        }
        
        /// <summary>
        /// msg is the card's index, the same in CardMgr's fly-up partners: its partner is picked to be
        /// fed, or put back.
        /// </summary>
        private void FlyUp_ClickItem(string msg)
        {
            int index = int.Parse(msg);
            PartnerInfo info = CardMgr.Instance.GetFlyMatItemByIndex(index);
            info.state = info.state == 1 ? 0 : 1;
            FlyUp.Instance.GetPartnerItemById(index).mask.gameObject.SetActive(info.state == 1);
            CardMgr.Instance.UpdateFlyMatItemCount(index, info.state == 1);
        }
        
        /// <summary>
        /// The partners picked are what MsgCard.SendPowerUp sends; IsCanFlyUp counts CardMgr's fly-up
        /// materials, which nothing fills, so IsCanPower tells whether one is picked.
        /// </summary>
        private void FlyUp_Sure(string msg)
        {
            if (!CardMgr.Instance.IsCanPower())
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(12036));
                return;
            }
            MsgCard.SendPowerUp(CardMgr.Instance.CurPartnerID);
        }
        
        private PartnerInfo CurPartner()
        {
            return CardMgr.Instance.GetPartnerInfoById(CardMgr.Instance.CurPartnerID);
        }
        
        /// <summary>
        /// Adds or takes back exp of a fed partner in the preview.
        /// </summary>
        public void UpdateTempExp(int exp, int count, bool bAdd)
        {
            PartnerInfo info = CurPartner();
            if (info == null)
            {
                return;
            }
            info.power_tempexp += bAdd ? exp : -exp;
            FlyUp.Instance.SetExp(info.power_exp, info.power_tempexp - info.power_exp, s_card_partner_info.GetDataById(info.id).Exp);
        }
        
        public void UpdateProps()
        {
            PartnerInfo info = CurPartner();
            if (info == null)
            {
                return;
            }
            s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
            string[] props = data.properties.Split(',');
            string[] ups = data.strengthenPropertiesUp.Split(',');
            int att = int.Parse(props[0]);
            int protect = int.Parse(props[1]);
            int attUp = int.Parse(ups[0]);
            int protectUp = int.Parse(ups[1]);
            FlyUp.Instance.UpdateProps(info.power.ToString(), info.temppower.ToString(), info.level.ToString(), info.levellimit.ToString(),
                att + attUp * (info.level - 1), att + attUp * (info.templevel - 1),
                protect + protectUp * (info.level - 1), protect + protectUp * (info.templevel - 1),
                info.power_exp, info.power_tempexp - info.power_exp, data.Exp);
        }
        
        public void UpdateCurPartnerItem()
        {
            PartnerInfo info = CurPartner();
            FlyUp.Instance.curNone.SetActive(info == null);
            if (info == null)
            {
                return;
            }
            s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
            FlyUp.Instance.UpdateCurPartner(data.cardModel, data.cardBackground, App.game.multiLangMgr.GetText(data.wordName), data.starIcon, data.starNum, info.level, data.fighting);
        }
        
        public void UpdateAfterPartnerItem()
        {
            PartnerInfo info = CurPartner();
            FlyUp.Instance.afterNone.SetActive(info == null);
            if (info == null)
            {
                return;
            }
            s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
            FlyUp.Instance.UpdateAfterPartner(data.cardModel, data.cardBackground, App.game.multiLangMgr.GetText(data.wordName), data.starIcon, data.starNum, info.templevel, data.fighting);
        }
        
        /// <summary>
        /// Adds enough pages for every partner.
        /// </summary>
        public void SetPartnerPage()
        {
            int count = CardMgr.Instance.GetPartnerCount();
            FlyUp.Instance.PartnerObjsController.AddPages((count + pageSize - 1) / pageSize);
        }
        
        public void UpdateParnters(bool rebuild)
        {
            UpdateParnters(FlyUp.Instance, rebuild);
        }
        
        /// <summary>
        /// Rebuilds the cards of the partners that can be fed on a view laid out like FlyUp (Swallow's too),
        /// or with rebuild off only refreshes the marks of the cards already there; the fly-up view's cards
        /// are CardMgr's fly-up materials, in the same order.
        /// </summary>
        public static void UpdateParnters(FlyUp view, bool rebuild)
        {
            for (int i = 0; i < CardMgr.Instance.GetPartnerCount(); i++)
            {
                PartnerInfo info = CardMgr.Instance.GetPartnerInfoByIndex(i);
                if (info.severid == CardMgr.Instance.CurPartnerID || info.is_use)
                {
                    continue;
                }
                PartnerItem item = view.GetPartnerItemBySeverId(info.severid);
                if (item == null && rebuild && info.state != -1)
                {
                    s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
                    view.AddPartner(data.cardModel, data.cardBackground, data.starIcon, App.game.multiLangMgr.GetText(data.wordName),
                        data.starNum, info.level, data.fighting, info.severid);
                    if (!(view is Swallow))
                    {
                        CardMgr.Instance.AddFlyMatItem(info);
                    }
                }
                else if (item != null)
                {
                    item.gameObject.SetActive(info.state != -1);
                    item.mask.gameObject.SetActive(info.state == 1);
                }
            }
        }
    }
}
