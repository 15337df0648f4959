using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Raises the level of the current partner by feeding it materials; the Swallow view is laid out
	/// like FlyUp. The fed materials' strengthen experience is previewed on the experience bar.
	/// </summary>
	class SwallowFrame : GUIFrame
	{
		public static SwallowFrame Instance = null;
		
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
		/// Adds or takes back one material's exp in the preview; the preview level follows, up to
		/// the partner's level limit.
		/// </summary>
		public void UpdateTempExp(int exp, int count, bool bAdd)
		{
			PartnerInfo info = CurPartner();
			if (info == null)
			{
				return;
			}
			int levelExp = s_card_partner_info.GetDataById(info.id).strengthenExp;
			info.level_tempexp += bAdd ? exp : -exp;
			info.templevel = System.Math.Min(info.level + info.level_tempexp / System.Math.Max(levelExp, 1), info.levellimit);
			Swallow.Instance.SetExp(info.level_exp, info.level_tempexp - info.level_exp, levelExp);
			UpdateAfterPartnerItem();
		}
		
		/// <summary>
		/// Shows attack and protection at the current and the preview level; each level adds
		/// strengthenPropertiesUp to the base properties.
		/// </summary>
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
			Swallow.Instance.UpdateProps(info.power.ToString(), info.temppower.ToString(), info.level.ToString(), info.levellimit.ToString(),
				att + attUp * (info.level - 1), att + attUp * (info.templevel - 1),
				protect + protectUp * (info.level - 1), protect + protectUp * (info.templevel - 1),
				info.level_exp, info.level_tempexp - info.level_exp, data.strengthenExp);
		}
		
		public void UpdateCurPartnerItem()
		{
			PartnerInfo info = CurPartner();
			if (info == null)
			{
				return;
			}
			s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
			Swallow.Instance.UpdateCurPartner(data.cardModel, data.cardBackground, App.game.multiLangMgr.GetText(data.wordName), data.starIcon, data.starNum, info.level, data.fighting);
		}
		
		public void UpdateAfterPartnerItem()
		{
			PartnerInfo info = CurPartner();
			if (info == null)
			{
				return;
			}
			s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
			Swallow.Instance.UpdateAfterPartner(data.cardModel, data.cardBackground, App.game.multiLangMgr.GetText(data.wordName), data.starIcon, data.starNum, info.templevel, data.fighting);
		}
		
		/// <summary>
		/// After a level up the fed materials are gone from the stock.
		/// </summary>
		public void UpdatePartnerLevelUp()
		{
			CardMgr.Instance.ReSetPowerMatItem();
		}
	}
}
