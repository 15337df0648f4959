using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The chapter map of the single player stages. SinglePveMapMgr fills the SinglePveMap view;
	/// the frame answers its buttons: turning chapters, a stage (its tag is the stage id) and the
	/// chapter's star box. mapID is the chapter on show.
	/// </summary>
	class SinglePveMapFrame : GUIFrame
	{
		public static SinglePveMapFrame Instance = null;
		public static int mapID = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<SinglePveMapFrame>("SinglePveMap");
			App.game.guiMgr.ShowFrame("SinglePveMap", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("SinglePveMap", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("SinglePveMap_Close", SinglePveMap_Close);
			App.game.guiMgr.RegisterEvent("SinglePveMap_Left", SinglePveMap_Left);
			App.game.guiMgr.RegisterEvent("SinglePveMap_Right", SinglePveMap_Right);
			App.game.guiMgr.RegisterEvent("SinglePveMap_ClickItem", SinglePveMap_ClickItem);
			App.game.guiMgr.RegisterEvent("SinglePveMap_StarBox", SinglePveMap_StarBox);
			App.game.guiMgr.RegisterEvent("SinglePveMap_StarLeft", SinglePveMap_StarLeft);
			App.game.guiMgr.RegisterEvent("SinglePveMap_StarRight", SinglePveMap_StarRight);
			App.game.guiMgr.RegisterEvent("SinglePveMap_CloseStarBox", SinglePveMap_CloseStarBox);
			App.game.guiMgr.RegisterEvent("SinglePveMap_ReceiveStarBox", SinglePveMap_ReceiveStarBox);
			App.game.guiMgr.RegisterEvent("SinglePveMapInitFinish", SinglePveMapInitFinish);
			App.game.guiMgr.RegisterCloseEvent("SinglePveMap", SinglePveMap_Close);
			SinglePveMap.Instance.initEnd = InitEnd;
			SinglePveMap.Instance.moveEndInitMap = MoveEnd;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_Close");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_Left");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_Right");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_ClickItem");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_StarBox");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_StarLeft");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_StarRight");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_CloseStarBox");
			App.game.guiMgr.UnRegisterEvent("SinglePveMap_ReceiveStarBox");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInitFinish");
			App.game.guiMgr.UnRegisterCloseEvent("SinglePveMap");
		}
		
		/// <summary>
		/// The map of a chapter is built: sent for the guide.
		/// </summary>
		private void InitEnd()
		{
			mapID = SinglePveMapMgr.Instance.mapId;
			App.game.guiMgr.sendEvnet("SinglePveMapInitFinish", string.Empty);
		}
		
		private void SinglePveMapInitFinish(string msg)
		{
		}
		
		/// <summary>
		/// The map slid to the neighbouring chapter, which is built now.
		/// </summary>
		private void MoveEnd(int id)
		{
			SinglePveMapMgr.Instance.ShowMap(id);
		}
		
		private void SinglePveMap_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("SinglePveMap");
			UnRegister();
		}
		
		private void SinglePveMap_Left(string msg)
		{
			SinglePveMap.Instance.MoveLeft();
		}
		
		private void SinglePveMap_Right(string msg)
		{
			SinglePveMap.Instance.MoveRight();
		}
		
		private void SinglePveMap_ClickItem(string msg)
		{
			SinglePveMapInfoFrame.Register();
			SinglePveMapMgr.Instance.ShowInfo(int.Parse(msg));
		}
		
		/// <summary>
		/// Shows the rewards of the next star level not yet received.
		/// </summary>
		private void SinglePveMap_StarBox(string msg)
		{
			SinglePveMapMgr.Instance.ShowStarGiftPop(App.game.localUserData.SinglePveData.SingleMapInfo[mapID].drap_level);
		}
		
		private void SinglePveMap_StarLeft(string msg)
		{
			SinglePveMapMgr.Instance.ShowStarGiftPop(SinglePveMapMgr.Instance.selectedLevel - 1);
		}
		
		private void SinglePveMap_StarRight(string msg)
		{
			SinglePveMapMgr.Instance.ShowStarGiftPop(SinglePveMapMgr.Instance.selectedLevel + 1);
		}
		
		private void SinglePveMap_CloseStarBox(string msg)
		{
			SinglePveMapMgr.Instance.CloseStarGiftPop();
		}
		
		private void SinglePveMap_ReceiveStarBox(string msg)
		{
			MsgPVE.SendReceiveStarGift(mapID);
		}
	}
}
