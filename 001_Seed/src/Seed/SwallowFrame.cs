using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Raises the level of the current partner by feeding it other partners, the cards of the page
	/// (what MsgCard.SendLevelUp sends); the Swallow view is laid out like FlyUp. The fed partners'
	/// strengthen experience is previewed on the experience bar.
	/// </summary>
	class SwallowFrame : GUIFrame
	{
		public static SwallowFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<SwallowFrame>("Swallow");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Swallow", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Swallow_Close", Swallow_Close);
			App.game.guiMgr.RegisterEvent("Swallow_ClickItem", Swallow_ClickItem);
			App.game.guiMgr.RegisterEvent("Swallow_Sure", Swallow_Sure);
			App.game.guiMgr.RegisterCloseEvent("Swallow", Swallow_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Swallow_Close");
			App.game.guiMgr.UnRegisterEvent("Swallow_ClickItem");
			App.game.guiMgr.UnRegisterEvent("Swallow_Sure");
			App.game.guiMgr.UnRegisterCloseEvent("Swallow");
		}
		
		public override void Start()
		{
			base.Start();
			FlyUpFrame.UpdateParnters(Swallow.Instance, true);
			UpdateProps();
			UpdateCurPartnerItem();
			UpdateAfterPartnerItem();
		}
		
		/// <summary>
		/// The partners picked and the preview go back to none.
		/// </summary>
		private void Swallow_Close(string msg)
		{
			CardMgr.Instance.ResetPartnerState();
			PartnerInfo info = CurPartner();
			if (info != null)
			{
				info.templevel = info.level;
				info.level_tempexp = info.level_exp;
			}
			App.game.guiMgr.CloseFrame("Swallow");
			UnRegister();
		}
		
		/// <summary>
		/// msg is the card's index: its partner is picked to be fed, or put back.
		/// </summary>
		private void Swallow_ClickItem(string msg)
		{
			PartnerItem item = Swallow.Instance.GetPartnerItemById(int.Parse(msg));
			PartnerInfo info = CardMgr.Instance.GetPartnerInfoById(item.id);
			info.state = info.state == 1 ? 0 : 1;
			item.mask.gameObject.SetActive(info.state == 1);
			UpdateTempExp(s_card_partner_info.GetDataById(info.id).strengthenExp, 0, info.state == 1);
		}
		
		private void Swallow_Sure(string msg)
		{
			if (!CardMgr.Instance.IsCanPower())
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(12036));
				return;
			}
			MsgCard.SendLevelUp(CardMgr.Instance.CurPartnerID);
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
			int levelExp = LevelExp(info.level);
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
				info.level_exp, info.level_tempexp - info.level_exp, LevelExp(info.level));
		}
		
		/// <summary>
		/// The exp a partner of this level needs for the next (s_card_partner_exp_info).
		/// </summary>
		private int LevelExp(int level)
		{
			return s_card_partner_exp_info.GetDataByQuery(new string[] { "level" }, new string[] { "==" }, new string[] { level.ToString() })[0].exp;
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
			FlyUpFrame.UpdateParnters(Swallow.Instance, false);
		}
	}
}
