/*
 * Fills one partner card from a PartnerInfo. Static card data, looked up by info.id, supplies the
 * icon, background, stars, name text and fighting value, while the level and the server id come
 * from the info itself. Only the first PartnerItem under the root is filled, and each call
 * overwrites it.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Partner details; the PartnerItem card under the root shows the partner last updated.
	/// </summary>
	class PartnerFrame : GUIFrame
	{
		public static PartnerFrame Instance = null;
		
		public override void RegisterEvents()
		{
			Instance = this;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
		}
		
		public void UpdatePartners(PartnerInfo info)
		{
			s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(info.id);
			PartnerItem item = Root.GetComponentInChildren<PartnerItem>();
			item.id = info.severid;
			item.SetIcon(data.cardModel);
			item.SetBgIcon(data.cardBackground);
			item.SetStar(data.starNum, data.starIcon);
			item.Setlvl(info.level);
			item.SetName(App.game.multiLangMgr.GetText(data.wordName));
			item.SetValue(data.fighting);
		}
	}
}
