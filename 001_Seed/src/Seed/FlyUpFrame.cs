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
        
        public override void RegisterEvents()
        {
            Instance = this;
        }
        
        public override void UnRegisteEvents()
        {
            Instance = null;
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
        
        /// <summary>
        /// Rebuilds the cards of the partners that can be fed, or with rebuild off only refreshes the
        /// marks of the cards already there.
        /// </summary>
        public void UpdateParnters(bool rebuild)
        {
            for (int i = 0; i < CardMgr.Instance.GetPartnerCount(); i++)
            {
                PartnerInfo info = CardMgr.Instance.GetPartnerInfoByIndex(i);
                if (info.severid == CardMgr.Instance.CurPartnerID || info.is_use)
                {
                    continue;
                }
                PartnerItem item = FlyUp.Instance.GetPartnerItemBySeverId(info.severid);
                if (item == null && rebuild && info.state != -1)
                {
                    s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
                    FlyUp.Instance.AddPartner(data.cardModel, data.cardBackground, data.starIcon, App.game.multiLangMgr.GetText(data.wordName),
                        data.starNum, info.level, data.fighting, info.severid);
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
