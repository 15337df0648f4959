/*
 * Runs the "LuckyCat" frame, which lets the player buy gold for a cost that rises with each use.
 * Clicking the money button sends a purchase request only while uses remain, and records the
 * purchase type. CatPay then applies the result: it raises the use count and the cat's experience,
 * and levels the cat up through Init. Init reads the level table and pushes it to
 * LuckyCat.Instance. UpdateMoney works out how many uses the VIP row allows and what the next one
 * costs. The view calls need LuckyCat.Instance to exist.
 */
namespace Seed
{
	using System;
	using UnityEngine;
	using gift;
	
	class LuckyCatFrame : GUIFrame
	{
		
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null whenever the frame's
		/// events are not registered.
		/// </summary>
		public static LuckyCatFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<LuckyCatFrame>("LuckyCat");
			App.game.guiMgr.ShowFrame("LuckyCat", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("LuckyCat", false);
		}
		
		public LuckyCatFrame()
		{
			
		}
		
		enum Type{
			
			money,
			soul,
			
			
		}
		
		/// <summary>
		/// Holds the kind of purchase that was last requested, so that CatPay knows which counter
		/// to advance. Until a button sets it, it is money, the enum's first member.
		/// </summary>
		Type type;
		
		public override void RegisterEvents()
		{
			Instance = this;

			App.game.guiMgr.RegisterEvent("LuckyCat_Money", LuckyCat_Money);
			App.game.guiMgr.RegisterEvent("LuckyCat_Soul", LuckyCat_Soul);
			App.game.guiMgr.RegisterEvent("LuckyCat_Close", LuckyCat_Close);
			App.game.guiMgr.RegisterEvent("LuckyCat_ClickBg", LuckyCat_ClickBg);
			App.game.guiMgr.RegisterCloseEvent("LuckyCat", LuckyCat_Close);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;

			App.game.guiMgr.UnRegisterEvent("LuckyCat_Money");
			App.game.guiMgr.UnRegisterEvent("LuckyCat_Soul");
			App.game.guiMgr.UnRegisterEvent("LuckyCat_Close");
			App.game.guiMgr.UnRegisterEvent("LuckyCat_ClickBg");
			App.game.guiMgr.UnRegisterCloseEvent("LuckyCat");
		}

		private void CloseDialog()
		{
			App.game.guiMgr.CloseFrame("LuckyCat");

			UnRegister();
		}
		
		public override void Start()
		{
			base.Start();
		}

		public override void Update()
		{
			base.Update();
		}
		
		private int lv;
		private int curExp;
		private int expMax;
		private int giftNumb;
		private int moneyTime;
		/// <summary>
		/// Recomputed by UpdateMoney. Before Init or UpdateMoney has run, it is 0, and
		/// LuckyCat_Money refuses every click because 0 &gt;= 0.
		/// </summary>
		public int moneyTimeMax;
		private int soulTime;
		private int soulTimeMax;
		private bool lvMaxFlag = false;
		private string tips = string.Empty;
		
		#region 按钮
		
		private void LuckyCat_Money(string msg)
		{
			// Once the used count reaches the VIP allowance, only a tip is shown and no request
			// goes out.
			if(moneyTime >= moneyTimeMax){
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700359));
				return;
			}
			MsgGift.SendCatPurchase(CatType.CatGold);	
			// Set after sending, and read later by CatPay when the result arrives.
			type = Type.money;
		}
		
		private void LuckyCat_Soul(string msg)
		{
		}
		
		#endregion
		
		#region 功能
		
		public void CatPay(int crit){
			if(type == Type.money){
				moneyTime++;
				
				// Fires when this purchase uses the last allowance. For example, with a maximum of
				// 3 the count goes from 2 to 3.
				if(moneyTime >= moneyTimeMax){
					PlatformHelper.SendTJPlacement("Virtual Good Purchased");
				}
				
				// At max level, experience is no longer tracked and only the money display
				// refreshes.
				if(lvMaxFlag){
					UpdateMoney(moneyTime);
				}else{
					curExp ++;
					
					// On a level-up, experience restarts at 0 and any overflow is dropped. Init
					// then redraws the bar, money and soul with the new level's data.
					if(curExp >= expMax){
						curExp = 0;
						lv ++;
						Init(lv, curExp, moneyTime, soulTime);
					}else{
						UpdateMoney(moneyTime);
						UpdateBar();
					}
					
				}
				
				#region 效果
				LuckyCat.Instance.ShowGoldEffect();
				App.game.guiMgr.PlayMenuSound("LuckyCatGetGold");
				CritPlay(crit);
				#endregion
				
			}else if(type == Type.soul){
				soulTime++;
				
				if(lvMaxFlag){
					UpdateSoul(soulTime);
				}else{
					curExp ++;
					
					if(curExp >= expMax){
						curExp = 0;
						lv ++;
						Init(lv, curExp, moneyTime, soulTime);
					}else{
						UpdateSoul(soulTime);
						UpdateBar();
					}
					
				}
				#region 效果
				LuckyCat.Instance.ShowSoulEffect();
				
				#endregion
			}
		}
		
		#endregion
		
		#region 监听
		private void LuckyCat_Close(string msg)
		{
			CloseDialog();
		}
		
		private void LuckyCat_ClickBg(string msg)
		{
			CloseDialog();
		}
		#endregion
		
		/// <summary>
		/// Levels above the table's row count set lvMaxFlag. Nothing here clears it again, so it
		/// stays set while this instance lives.
		/// </summary>
		public void Init(int level, int exp, int gold, int pet){
			if(level > s_lucky_info.GetDataCount()){
				lvMaxFlag = true;
			}
			
			lv = level;
			
			int lvText = lv;
		
			curExp = exp;
			
			int moneyNumb = 0;
			int soulNumb = 0;
			
			if(!lvMaxFlag){
				expMax = s_lucky_info.GetDataById(lv).exp;	
				moneyNumb = s_lucky_info.GetDataById(lv).money;
				soulNumb = s_lucky_info.GetDataById(lv).chonghun;
				giftNumb = s_lucky_info.GetDataById(lv).bluediamond;
			}else{
				// At max level the last table row (lv - 1) supplies the rewards, and the shown
				// level drops by one. For example, with 10 rows, level 11 shows as 10 using row
				// 10. expMax keeps its earlier value.
				moneyNumb = s_lucky_info.GetDataById(lv - 1).money;
				soulNumb = s_lucky_info.GetDataById(lv - 1).chonghun;
			
				lvText--;
			}
			
			tips = App.game.multiLangMgr.GetText(700356, moneyNumb.ToString());
			
			LuckyCat.Instance.SetBarInfo(lvText, curExp, expMax, tips, giftNumb, lvMaxFlag);
			
			UpdateMoney(gold);
			UpdateSoul(pet);
			
		}
		
		public void UpdateMoney(int gold){
			moneyTime = gold;
			
			// The allowance is the number of comma-separated entries in the VIP row's lucky field.
			// For example, "0,10,20" gives 3.
			moneyTimeMax = s_vip_info.GetDataById(App.game.localUserData.Vip).lucky.Split(',').Length;
			
			int moneyTimeRes = moneyTimeMax - moneyTime;
			string moneyTextRes = string.Empty;
			
			// While uses remain, the next entry is shown. Once all are used, the last entry is
			// shown. With "0,10,20", a count of 1 shows "10" and a count of 3 shows "20".
			if(moneyTimeRes > 0){
				moneyTextRes = s_vip_info.GetDataById(App.game.localUserData.Vip).lucky.Split(',')[moneyTime];
			}else{
				moneyTextRes = s_vip_info.GetDataById(App.game.localUserData.Vip).lucky.Split(',')[moneyTime - 1];
			}
			
			int max = 5;
			
			// Counts down in cycles of 5. For example, a count of 7 gives 3, and a count of 5
			// gives 5.
			int refresh = max - moneyTime % max;
			
			// An entry of "0" is replaced by localized text 700513.
			if(moneyTextRes.CompareTo("0") == 0){
				moneyTextRes = App.game.multiLangMgr.GetText(700513);
			}
			
			LuckyCat.Instance.SetMoneyInfo(moneyTextRes, moneyTimeRes, App.game.multiLangMgr.GetText(700453, refresh.ToString()));
		
			// The menu badge is 1 only when uses remain and the next cost came from a "0" entry;
			// otherwise it is 0.
			if(moneyTimeRes == 0){
				App.game.localUserData.menuMgr.SetMenuInfoNum("luckyCat", 0);
			}else{
				if(moneyTextRes.CompareTo(App.game.multiLangMgr.GetText(700513)) == 0){
					App.game.localUserData.menuMgr.SetMenuInfoNum("luckyCat", 1);
				}else{
					App.game.localUserData.menuMgr.SetMenuInfoNum("luckyCat", 0);
				}
			}
			
			
		}
		
		public void UpdateSoul(int pet){
		}
		
		public void UpdateBar(){
			// Passes the raw lv, unlike Init, which lowers the shown level at max. CatPay calls
			// this only on its non-max path.
			LuckyCat.Instance.SetBarInfo(lv, curExp, expMax, tips, giftNumb, lvMaxFlag);	
		}
		
		private void CritPlay(int numb){
			// The crit animation plays only for values above 1.
			if(numb > 1){
				LuckyCat.Instance.CritPlay(numb);
			}
		}
		
		
	}
}
