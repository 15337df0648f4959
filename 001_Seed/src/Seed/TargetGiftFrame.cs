/*
 * Handles the target-gift window's events. Collect clicks send the chosen index to the server,
 * tooltip clicks locate an icon in TargetGift's item list, and the background, the close button
 * and guiMgr's close event each close and unregister the frame. RegisterEvents also hooks
 * TargetGift's initEnd callback, so the view's end of setup is re-sent as the TargetGiftInitEnd
 * event. Unregistering drops that callback and destroys TargetGiftMgr.
 */
using UnityEngine;

namespace Seed
{
	class TargetGiftFrame : GUIFrame
	{
		
		public TargetGiftFrame()
		{
			
		}
		
		public static TargetGiftFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<TargetGiftFrame>(GUIFrameID.FrameID_TargetGift);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame(GUIFrameID.FrameID_TargetGift);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;

			App.game.guiMgr.RegisterEvent(EnumTrigger.TargetGift_ClickBg, TargetGift_ClickBg);
			App.game.guiMgr.RegisterEvent(EnumTrigger.tg_close, tg_close);
			App.game.guiMgr.RegisterEvent(EnumTrigger.tg_Collect, tg_Collect);
			App.game.guiMgr.RegisterEvent(EnumTrigger.tg_Tooltips, tg_Tooltips);
			App.game.guiMgr.RegisterEvent(EnumTrigger.TargetGiftInitEnd, TargetGiftInitEnd);
			App.game.guiMgr.RegisterCloseEvent(GUIFrameID.FrameID_TargetGift, tg_close);
            TargetGift.Instance.initEnd = InitEnd;
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			
			App.game.guiMgr.UnRegisterEvent(EnumTrigger.TargetGift_ClickBg);
			App.game.guiMgr.UnRegisterEvent(EnumTrigger.tg_close);
			App.game.guiMgr.UnRegisterEvent(EnumTrigger.tg_Collect);
			App.game.guiMgr.UnRegisterEvent(EnumTrigger.tg_Tooltips);
			App.game.guiMgr.UnRegisterEvent(EnumTrigger.TargetGiftInitEnd);
			App.game.guiMgr.UnRegisterCloseEvent(GUIFrameID.FrameID_TargetGift);
            TargetGift.Instance.initEnd = null;
			TargetGiftMgr.DestoryTargetGiftMgr();
		}
		
		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		void CloseDialog()
		{
			App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_TargetGift);
			UnRegister();
		}
		
		void tg_close(string msg)
		{
			Debuger.Log("close");
			CloseDialog();
			
		}
		
		void TargetGift_ClickBg(string msg)
		{
			CloseDialog();
		}
		
		void tg_Collect(string msg)
		{
			// msg is the entry index as text; int.Parse throws on anything else.
			int _index = int.Parse(msg);
	
			MsgGift.SendTargetCollect(_index);
		}
		
		void tg_Tooltips(string msg)
		{
			// msg fields are 0 item id, 1 column in the item's gp list, 2 row in itemList and 4
			// item type; field 3 is not read here. An item id of 0 shows no tooltip.
			int itemId = int.Parse(msg.Split(',')[0]);
			int type = int.Parse(msg.Split(',')[4]);
			
			int colLenth = int.Parse(msg.Split(',')[1]);
			int rowLenth = int.Parse(msg.Split(',')[2]);
			
            if (itemId != 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(itemId, TargetGift.Instance.itemList[rowLenth].GetComponent<TargetGiftItem>().gp[colLenth].transform.position, type);
			}
		}
		
		void InitEnd()
		{
		    App.game.guiMgr.sendEvnet(EnumTrigger.TargetGiftInitEnd, string.Empty);
		}
		
		void TargetGiftInitEnd(string msg)
		{

		}
		
    }
}
