/*
 * A GUI frame registered under "WantedRanking" shows a ranking result: the history and current
 * ranks, their difference and a money amount, all set by SetRank. Pressing OK calls UnRegister,
 * which resets the user's WantedDiamond to -1, closes the frame and unregisters it.
 */
using DG.Tweening;
using UnityEngine;
using ProtoBuf;

namespace Seed
{
   internal class WantedRankingFrame : GUIFrame
    {
		public static WantedRankingFrame Instance = null;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<WantedRankingFrame>("WantedRanking");
			if(isShow)
			{
				App.game.guiMgr.ShowFrame("WantedRanking", false);
			}
		}
		
		public static void UnRegister()
		{
            // WantedDiamond is reset to -1 on every close path that goes through UnRegister.
            App.game.localUserData.WantedDiamond = -1;
			App.game.guiMgr.CloseFrame("WantedRanking");
			App.game.guiMgr.UnRegisterFrame("WantedRanking", false);
		}
		
        public override void RegisterEvents()
        {
			Instance = this;
			
			App.game.guiMgr.RegisterEvent("WantedRanking_Ok", WantedRanking_Ok);
			App.game.guiMgr.RegisterEvent("WantedRanking_Item", WantedRanking_Item);	
        }
		
        public override void UnRegisteEvents()
        {
			Instance = null;
			
			App.game.guiMgr.UnRegisterEvent("WantedRanking_Ok");
			App.game.guiMgr.UnRegisterEvent("WantedRanking_Item");
		}
				
		public override void Start()
        {
            base.Start();
        }
		
        public override void Update()
        {
            base.Update();
        }

        public void SetRank(int histroy, int rank, int money)
        { 
            WantedRanking.Instance.label1.text = histroy.ToString();
			WantedRanking.Instance.label2.text = rank.ToString();
			// The gain is shown as history minus rank with a plus sign: history 120 and rank 95
			// show "+25".
			WantedRanking.Instance.uplabel.text = "+" + (histroy-rank).ToString();
            WantedRanking.Instance.item1.numLab.text = money.ToString();
        }
		
		private void WantedRanking_Item(string msg)
		{
		}

        private void WantedRanking_Ok(string msg)
		{
            UnRegister();
		}
	}
}
