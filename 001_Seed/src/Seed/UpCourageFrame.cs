/*
 * Runs the world-boss courage upgrade dialog. Start sets the description and calls ValueUpdate,
 * which reads the upgrade price from activity JSON of type 21 and fills the icon and diamond
 * labels. The confirm button sends the upgrade request through MsgBoss, and closing only
 * unregisters the frame.
 */
using UnityEngine;
using AssemblyCSharp;
using Boomlagoon.JSON;


namespace Seed
{
	class UpCourageFrame:GUIFrame
	{
		public static UpCourageFrame Instance = null;
		
		public static void Register(bool isShow =false)
		{
			App.game.guiMgr.RegisterFrame <UpCourageFrame>("UpCourage");
			if(isShow)
				App.game.guiMgr.ShowFrame("UpCourage");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("UpCourage");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("UpCourage_Sure",UpCourage_Sure);
			App.game.guiMgr.RegisterEvent("UpCourage_Close", UpCourage_Close);
			App.game.guiMgr.RegisterCloseEvent("UpCourage", UpCourage_Close);
		}
		
		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("UpCourage_Sure");
			App.game.guiMgr.UnRegisterEvent("UpCourage_Close");
			App.game.guiMgr.UnRegisterCloseEvent("UpCourage");
			Instance = null;
		}
		
		public override void Start()
		{
			base.Start();
			//更新文本
			UpCourage.Instance.CourageDetails.text = App.game.multiLangMgr.GetText(700439);
			ValueUpdate();
		}
		
		public override void Update()
		{
			base.Update();	
		}
		
		void UpCourage_Sure(string msg)
		{
			MsgBoss.SendWorldBossCourageUp();
		}
		
		void UpCourage_Close(string msg)
		{
			UnRegister();
		}
		
		
		#region 更新值
		public void ValueUpdate()
		{
			int courageNum = ActivityMainUIFrame.Instance.upCourage ;
			UpCourage.Instance.Limit.SetActive(false);
			UpCourage.Instance.Button.SetActive(true);
			
			//价格
			JSONObject obj = JSONObject.Parse(MsgActivities.getJasonAryByType(21, 0));
			JSONObject powerUp = obj.GetObject("power_up");
			JSONArray price = powerUp.GetArray("price");
			
			string usePrice = string.Empty;
			
			string damage = string.Empty;
			string icon = string.Empty;
			// In power_up.price, index 0 is the package number used for the icon (held in damage)
			// and index 1 is the price. Each is taken from its string form when non-empty,
			// otherwise from its numeric form, so both "50" and 50 yield "50".
			if(price != null)
			{
				if(string.IsNullOrEmpty(price[1].Str))
				{
					usePrice = price[1].Number.ToString();	
				}else
				{
					usePrice = price[1].Str;
				}
				if(string.IsNullOrEmpty(price[0].Str))
				{
					damage = price[0].Number.ToString();
				}else
				{
					damage = price[0].Str;
				}
		
			}
			// 提升伤害
			int packageNumber = int.Parse(damage);
			// Package kind 17 with that number selects the icon sprite.
			icon = CommonTools.GetPackageResIconName(17,packageNumber);
			UpCourage.Instance.icon.spriteName = icon;

			//需要消耗的钻石
			UpCourage.Instance.Diamond.text = App.game.localUserData.Diaminds_Blue.ToString() + "/" + usePrice;
			UpCourage.Instance.CourageNum.text = string.Empty;

			UpCourage.Instance.CourageDamage.text = string.Empty;		

		}
		#endregion
	}
	
}
