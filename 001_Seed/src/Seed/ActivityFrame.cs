/*
 * Drives a recharge-style activity page. The static activityID, chosen in the list frame, and its
 * type, looked up in ActivityListFrame.activityInfo, form the ActivitySubject sent for show,
 * banner and receive requests. Content that comes back is pushed in through initTitle, addGift,
 * resetGift, addItemOfGift and setRemainTime. Each of these forwards to RechargeActivity.Instance,
 * so that view must exist before they are called. Update calls setRemainTime(0) every frame, so
 * the countdown label keeps refreshing once an end stamp has been given. Closing unregisters the
 * frame and shows the activity list again if that list is registered.
 */
using System;
using UnityEngine;
using gift;

namespace Seed
{
	class ActivityFrame : GUIFrame
	{
		/// <summary>
		/// Being static, it outlives this frame. Every lookup of
		/// ActivityListFrame.activityInfo[activityID] throws KeyNotFoundException if the id is not
		/// in that table.
		/// </summary>
		public static int activityID = 0;
		/// <summary>
		/// UpdateUI sets this to true before re-requesting the page, and closeFrame clears it.
		/// </summary>
		public static bool isUpdate;
		public bool isFindVip;
		private int activityId;
		private int canReceiveNumb;
		private bool countdownFlag;
		private DateTime objTime;
		bool resetRewardPos = true;
		public static ActivityFrame Instance;
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ActivityFrame>("Activity");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Activity", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Activity_ClickBg", Activity_ClickBg);
			App.game.guiMgr.RegisterEvent("Activity_Close", Activity_Close);
			App.game.guiMgr.RegisterEvent("Activity_Tag", Activity_Tag);
			App.game.guiMgr.RegisterEvent("Activity_Tooltips", Activity_Tooltips);
			App.game.guiMgr.RegisterEvent("Activity_Recharge", Activity_Recharge);
			App.game.guiMgr.RegisterEvent("Activity_Purchase", Activity_Purchase);
			App.game.guiMgr.RegisterEvent("Activity_Receive", Activity_Receive);
			
			App.game.guiMgr.RegisterEvent("Activity_GF_Close", Activity_GF_Close);
			App.game.guiMgr.RegisterEvent("Activity_GF_Recharge", Activity_GF_Recharge);
			App.game.guiMgr.RegisterEvent("Activity_GF_Purchase", Activity_GF_Purchase);
			
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Activity_ClickBg");
			App.game.guiMgr.UnRegisterEvent("Activity_Close");
			App.game.guiMgr.UnRegisterEvent("Activity_Tag");
			App.game.guiMgr.UnRegisterEvent("Activity_Tooltips");
			App.game.guiMgr.UnRegisterEvent("Activity_Recharge");
			App.game.guiMgr.UnRegisterEvent("Activity_Purchase");
			App.game.guiMgr.UnRegisterEvent("Activity_Receive");
			
			App.game.guiMgr.UnRegisterEvent("Activity_GF_Close");
			App.game.guiMgr.UnRegisterEvent("Activity_GF_Recharge");
			App.game.guiMgr.UnRegisterEvent("Activity_GF_Purchase");
			
		}
		
		public override void Start()
		{
			base.Start();
			//界面开始事件
		}
		
		public override void Update()
		{
			//界面更新事件
			base.Update();

			// Passing 0 keeps the stored end time, so this only refreshes the label while a
			// countdown is running.
			setRemainTime(0);

		}

		void CloseDialog()
		{
			//关闭事件的滤
			if (canReceiveNumb > 0) {
				// Sets the Activity menu badge to 1 while canReceiveNumb is positive and to 0
				// otherwise, before closing.
				App.game.localUserData.menuMgr.SetMenuInfoNum("Activity", 1);
			} else {
				App.game.localUserData.menuMgr.SetMenuInfoNum("Activity", 0);
			}
			App.game.guiMgr.CloseFrame("Activity");
			UnRegister();





		}
		
		
		
		//关闭按钮
		void Activity_Close(string msg)
		{
			closeFrame();
		}
		
		//背景点击事件 关闭
		void Activity_ClickBg(string msg)
		{
			closeFrame();
		}
		

		
		
		//物品Tips
		void Activity_Tooltips(string msg)
		{
			//param,category,tipstype,itemid
			int passParam = Convert.ToInt32(msg.Split(',')[0]);
			// The message is "param,category,tipstype,itemid". Fewer than four fields throws
			// IndexOutOfRangeException, and a non-numeric field throws FormatException.
			int category = Convert.ToInt32(msg.Split(',')[1]);
			int tipstype = Convert.ToInt32(msg.Split(',')[2]);
			int itemid = Convert.ToInt32(msg.Split(',')[3]);
		}
		
		//跳充值
		void Activity_Recharge(string msg)
		{
			ShowGrowthFundPop();
		}

		void ShowGrowthFundPop()
		{
			ShowGrowthFundPopVIPChecked(0, true);
		}
		
		public void ShowGrowthFundPopVIPChecked(int needExp, bool vipFlag)
		{
			// int.Parse throws if the configured text is not an integer. The same holds for the
			// diamond requirement below.
			int requireVipInt = int.Parse(SysDef.GetConfig("activity_fund_require_vip"));
			string requireVip= App.game.multiLangMgr.GetText("Activity_GF_VIP", new string[]{requireVipInt.ToString()});
			
			string requireVipCheck = string.Empty;
			// A needExp of 0 means no VIP shortfall text is built.
			if(needExp != 0)
			{
				requireVipCheck = App.game.multiLangMgr.GetText("Activity_GF_VIP_Check", new string[]{needExp.ToString()});
			}
			bool vip = vipFlag;

			int requireDiamondInt = int.Parse(SysDef.GetConfig("activity_fund_require_diamond"));
			string requireDiamond = App.game.multiLangMgr.GetText("Activity_GF_Diamond", new string[]{requireDiamondInt.ToString()});
			
			string requireDiamondCheck = string.Empty;
			bool diamond = true;
			// Example: a requirement of 500 with 320 blue diamonds builds the check text with 180
			// and sets diamond to false.
			if(App.game.localUserData.Diaminds_Blue < requireDiamondInt)
			{
				requireDiamondCheck = App.game.multiLangMgr.GetText("Activity_GF_Diamond_Check", new string[]{(requireDiamondInt - App.game.localUserData.Diaminds_Blue).ToString()});
				diamond = false;
			}
		}
		
		//购买
		void Activity_Purchase(string msg)
		{
			//拉起商城
			MsgPayment.RequestFirstRechargeList();
		}
		
		//领取按钮
		void Activity_Receive(string msg)
		{
			// msg must be an integer, passed as the clicked button's value. The type comes from
			// activityInfo for the static activityID.
			MsgRechargeActivity.SendActivityButtonClick(new gift.ActivitySubject()
			                                            {
				activity_id = activityID,
				type = (gift.ActivityType)ActivityListFrame.activityInfo[activityID],
			},
			                                            int.Parse(msg));
		}

		void Activity_Banner()
		{
			MsgRechargeActivity.SendActivityBannerClick(new gift.ActivitySubject()
			                                            {
				activity_id = activityID,
				type = (gift.ActivityType)ActivityListFrame.activityInfo[activityID],
			});
		}

		//领取按钮(Tag)
		void Activity_Tag(string msg)
		{
			// The tag is "type,activityId", so "17,1003" gives type 17 and activity_id 1003. A
			// missing second field throws.
			MsgRechargeActivity.SendActivityShow(new gift.ActivitySubject(){type = (gift.ActivityType)(Convert.ToInt32(msg.Split(',')[0])), activity_id = Convert.ToInt32(msg.Split(',')[1])});
		}
		
		//成长基金 购买成长基金关闭按钮
		void Activity_GF_Close(string msg)
		{
		}
		
		//跳转到充值
		void Activity_GF_Recharge(string msg)
		{
			MsgPayment.RequestCreateOrder(10);
		}
		
		//购买成长基金
		void Activity_GF_Purchase(string msg)
		{
			MsgPayment.RequestFirstRechargeList();
		}
		
		public void UpdateUI()
		{
			ActivitySubject subject = new ActivitySubject();
			subject.activity_id = activityID;
			subject.type = (ActivityType) ActivityListFrame.activityInfo[activityID];

			// The flag is set before the request goes out and stays true until closeFrame clears
			// it.
			isUpdate = true;

			MsgRechargeActivity.SendActivityShow(subject);
		}
		
		void closeFrame()
		{
			App.game.guiMgr.CloseFrame("Activity");
			UnRegister();
			isUpdate = false;

			// When the list frame is still registered, showFrame(true) reopens it and resets its
			// scroll clipping.
			if (ActivityListFrame.Instance != null) {
				ActivityListFrame.Instance.showFrame(true);
			}

		}

		DateTime activityEndTime;
		bool startCountDown = false;
		public void initTitle(string activityTime, string activityContent, bool buttonActive, bool btnFund, string fundPrice){
			RechargeActivity.Instance.setActivityTime(activityTime);
			RechargeActivity.Instance.setActivityContent(activityContent);
			RechargeActivity.Instance.setButtonPurchaseActive(buttonActive);

			// The price arrives as bare text and gets a dollar sign before being handed to the
			// view.
			fundPrice = "$" + fundPrice;
			RechargeActivity.Instance.setButtonFundActive(btnFund,fundPrice);
		}

		public void addGift(bool receiveActive, bool hasReveiveActive, bool cantReceiveActive, 
		                    bool purchaseActive, bool cantPurchaseActive,
		                    string title = "", 
		                    int price = 0,	
		                    int times = 0, 
		                    string tag = "",
		                    string warning = "",
		                    string perferent = ""){

			RechargeActivity.Instance.addGift (title, receiveActive, hasReveiveActive, cantReceiveActive,
			                                   purchaseActive, cantPurchaseActive,
			                                   price, times, tag, warning, perferent);

		}

		public void resetGift(int index,
		                      bool receiveActive,
		                      bool hasReveiveActive,
		                      bool cantReceiveActive, 
		                      bool purchaseActive,
		                      bool cantPurchaseActive,
		                      int times){

			RechargeActivity.Instance.resetGift (index, receiveActive, hasReveiveActive, cantReceiveActive, purchaseActive, cantPurchaseActive, times, string.Empty);

		}

		public void removeAllGift (){
			RechargeActivity.Instance.removeAllGift ();
		}

		public void  addItemOfGift( string bg, string icon, string name, int num, string tag){
			RechargeActivity.Instance.addItemOfGift (bg, icon, name, num, tag);
		}

		//设置剩余时间
		public void setRemainTime(int endTime = 0){

			// A non-zero stamp is converted by TimeMgr.FormatStamp and starts the countdown. A
			// zero only refreshes the label with the stored end time.
			if (endTime != 0) {
				activityEndTime = TimeMgr.FormatStamp(endTime);
				startCountDown = true;
			}
			if (startCountDown) {
				if (App.game.timeMgr.NowEarlierThanIt (activityEndTime)) {
					//未结束
					
					System.TimeSpan timesapan = App.game.timeMgr.DtResult.Subtract(activityEndTime);
					
					// The span is DtResult minus the end time, and each part goes through
					// Mathf.Abs. A span of -1 day -2 h -30 min therefore shows as 1, 2 and 30.
					RechargeActivity.Instance.setRemainTime (App.game.multiLangMgr.GetText("Activity_Countdown",new string[] {Mathf.Abs(timesapan.Days).ToString(), Mathf.Abs(timesapan.Hours).ToString(), Mathf.Abs(timesapan.Minutes).ToString()}));
				} else {
					// Clearing the flag stops later Update calls from touching the label, which
					// stays at zeros.
					startCountDown = false;
					RechargeActivity.Instance.setRemainTime (App.game.multiLangMgr.GetText("Activity_Countdown",new string[] {"0","0","0"}));
				}
			}

		}
	}
}
