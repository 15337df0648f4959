/*
 * Runs the "LuckyRunner" frame, a gold draw shown on eight digit reels. The config
 * "gold_consume_value" is a comma-separated list with one cost per draw, so its length is the
 * total number of draws. Init sets the remaining draws, the next cost and the highlighted reel.
 * The pull button sends the draw request. StartGoldDraw spins the reels to the won amount and
 * locks closing. The Runner_ShowGold event calls ShowGold, which adds the gain to the display and
 * unlocks. State flows between these calls through curCount, changeCoin and canClose.
 */
namespace Seed
{
	using System;
	using UnityEngine;
	using gift;
	
	class LuckyRunnerFrame : GUIFrame
	{
		
		public static LuckyRunnerFrame Instance = null;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<LuckyRunnerFrame>("LuckyRunner");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("LuckyRunner", false);
		}
		
		public LuckyRunnerFrame()
		{
			
		}
		
		public override void RegisterEvents()
		{
			Instance = this;

			App.game.guiMgr.RegisterEvent("Runner_Pull", Runner_Pull);
			App.game.guiMgr.RegisterEvent("Runner_Close", Runner_Close);
			App.game.guiMgr.RegisterEvent("Runner_ShowGold", Runner_ShowGold);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;

			App.game.guiMgr.UnRegisterEvent("Runner_Pull");
			App.game.guiMgr.UnRegisterEvent("Runner_Close");
			App.game.guiMgr.UnRegisterEvent("Runner_ShowGold");		
		}
		
		#region 监听
		
		/// <summary>
		/// False from StartGoldDraw until ShowGold, so close clicks are ignored while the reels
		/// spin.
		/// </summary>
		private bool canClose = true;
		
		private void Runner_Pull(string msg)
		{
			MsgGift.SendGoldDRaw();
		}
		
		private void Runner_Close(string msg)
		{
			if(canClose){
				CloseDialog();
			}
		}
		
		private void CloseDialog()
		{
			App.game.guiMgr.CloseFrame("LuckyRunner");

			UnRegister();
		}
		
		private void Runner_ShowGold(string msg)
		{
			ShowGold();
		}
		#endregion
		
		//初始化式样
		public void Init(int count, int position){
			string goldConsumeValue = SysDef.GetConfig("gold_consume_value");
			string[] goldArray = goldConsumeValue.Split(',');
			
			curCount = count;
			
			LuckyRunner.Instance.SetMoney((int)App.game.localUserData.Coin, (int)App.game.localUserData.Diaminds_Blue);
			// Remaining draws are entries minus the draws used. For example, 5 entries with count
			// 2 gives 3.
			LuckyRunner.Instance.SetTimes(App.game.multiLangMgr.GetText(10000135, (goldArray.Length - count).ToString()));
			
			for(int i = 0; i < 8; i++){
				LuckyRunner.Instance.runnerLinesList[i].isStart = false;
				// The highlighted reel is at index 8 - position. For example, position 3
				// highlights reel 5, and position 0 highlights none.
				if(i == 8 - position){
					LuckyRunner.Instance.runnerLinesList[i].SetCurTra(true);
				}else{
					LuckyRunner.Instance.runnerLinesList[i].SetCurTra(false);
				}
			}
			
			// When every draw is used, the cost label shows text 10000133 and pulling is disabled.
			// Otherwise it shows the cost at index count, or text 700513 when that cost is "0".
			if(goldArray.Length <= count){
				LuckyRunner.Instance.SetCost(App.game.multiLangMgr.GetText(10000133));
				LuckyRunner.Instance.SetPull(false);
			}else{
				if(goldArray[count].Equals("0")){
					LuckyRunner.Instance.SetCost(App.game.multiLangMgr.GetText(700513));
				}else{
					LuckyRunner.Instance.SetCost(App.game.multiLangMgr.GetText(10000132, goldArray[count]));
				}
				
			}
		}
		
		/// <summary>
		/// curCount is the number of draws used. changeCoin holds the won amount between
		/// StartGoldDraw and ShowGold.
		/// </summary>
		public int curCount = 0;
		public int changeCoin = 0;
		
		//开始抽奖
		public void StartGoldDraw(long num, int position){
			
			string goldConsumeValue = SysDef.GetConfig("gold_consume_value");
			string[] goldArray = goldConsumeValue.Split(',');
			
			char[] goldList = FindGoldList(num);
			
			for(int i = 0; i < 8; i++){
				// For a number with d digits, reel 8 - d shows the leading digit and starts one
				// second later. Base start times fall by 0.2 per reel, from 8 at reel 0 to 6.6 at
				// reel 7.
				if(i == 8 - num.ToString().ToCharArray().Length){
					LuckyRunner.Instance.runnerLinesList[i].startTime = 8 - i * 0.2f + 1;
				}else{
					LuckyRunner.Instance.runnerLinesList[i].startTime = 8 - i * 0.2f;
				}
				LuckyRunner.Instance.runnerLinesList[i].svCtl.inertiaSpeed = 0;
				LuckyRunner.Instance.runnerLinesList[i].svCtl.maxScrowSpeed = 100;
				LuckyRunner.Instance.runnerLinesList[i].isStart = true;
				
				// goldList is stored units first, so reel 0 gets the highest place and reel 7 the
				// units digit. For example, 1234 puts 1, 2, 3 and 4 on reels 4 to 7 and 0 on the
				// others.
				LuckyRunner.Instance.runnerLinesList[i].targetNum = goldList[goldList.Length - i - 1].ToString();
				if(i == 8 - position){
					LuckyRunner.Instance.runnerLinesList[i].SetCurTra(true);
				}else{
					LuckyRunner.Instance.runnerLinesList[i].SetCurTra(false);
				}
			}
			
			curCount ++;
			
			LuckyRunner.Instance.SetTimes(App.game.multiLangMgr.GetText(10000135, (goldArray.Length - curCount).ToString()));
			
			if(goldArray.Length <= curCount){
				LuckyRunner.Instance.SetCost(App.game.multiLangMgr.GetText(10000133));
			}else{
				LuckyRunner.Instance.SetCost(App.game.multiLangMgr.GetText(10000132, goldArray[curCount]));
			}
			
			changeCoin = (int)num;
			
			canClose = false;
			// While the reels spin, the coin shown is Coin minus the won amount. ShowGold shows
			// the full Coin again.
			LuckyRunner.Instance.SetMoney((int)(App.game.localUserData.Coin - num), (int)App.game.localUserData.Diaminds_Blue);
			
			LuckyRunner.Instance.SetPull(false);
		}
		
		//得到num的各位值
		public char[] FindGoldList(long num){
			// Eight slots padded with '0' and filled units first. For example, 305 gives '5', '0',
			// '3', then five '0's.
			char[] goldList = new char[8]{'0','0','0','0','0','0','0','0'};
			
			char[] numStrList = num.ToString().ToCharArray();
			
			for(int i = 0; i < numStrList.Length; i++){
				goldList[i] = numStrList[numStrList.Length - i - 1];
			}
			
			return goldList;
		}
		
		//增加金币
		public void ShowGold(){
			string goldConsumeValue = SysDef.GetConfig("gold_consume_value");
			string[] goldArray = goldConsumeValue.Split(',');
			
			// A tip and a money refresh happen only when a win is pending. The amount is then
			// cleared either way.
			if(changeCoin != 0){
				ObtainTipsFrame.RegisterTips();
				ObtainTipsFrame.AddTipDataByType(2, changeCoin);
				
				LuckyRunner.Instance.SetMoney((int)App.game.localUserData.Coin, (int)App.game.localUserData.Diaminds_Blue);
			}
			
			changeCoin = 0;
			
			canClose = true;
			
			// Pulling is enabled again only if draws remain.
			if(goldArray.Length - curCount <= 0){
				LuckyRunner.Instance.SetPull(false);
			}else{
				LuckyRunner.Instance.SetPull(true);
			}
			
		}
		
	}
}
