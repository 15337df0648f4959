/*
 * Shows the single reward won on the exchange screen. Init passes icon, count, name and background
 * to the SweetReward view and keeps id and type, so a tap on the icon can open its tooltip. A tap
 * on the background unregisters and closes the frame.
 */
using UnityEngine;

namespace Seed
{
	class SweetRewardFrame : GUIFrame 
	{
        int curId = 0;
        int curType = 0;
		public SweetRewardFrame()
		{

		}

		public static SweetRewardFrame Instance = null;
		
		public static void Register()
		{
            App.game.guiMgr.RegisterFrame<SweetRewardFrame>(GUIFrameID.FrameID_SweetReward);
		}

		public static void UnRegister()
		{
            App.game.guiMgr.UnRegisterFrame(GUIFrameID.FrameID_SweetReward);
		}

		public override void RegisterEvents()
		{
			Instance = this;
            App.game.guiMgr.RegisterEvent(EnumTrigger.SweetReward_Bg, SweetReward_Bg);
            App.game.guiMgr.RegisterEvent(EnumTrigger.SweetReward_Item, SweetReward_Item);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
            App.game.guiMgr.UnRegisterEvent(EnumTrigger.SweetReward_Item);
		}
		
		public override void Start()
		{
			base.Start();
		}

		public override void Update()
		{
			base.Update();
		}

        void SweetReward_Bg(string msg)
        {
            UnRegister();
            App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_SweetReward);
        }

        void SweetReward_Item(string msg)
        {
            ToolTipsMgr.Instance.CreateItemTips(curId, SweetReward.instance.rewardIcon.transform.position, curType);
        }

		/// <summary>
		/// Writes straight into the SweetReward view singleton. id and type are kept for
		/// SweetReward_Item's tooltip.
		/// </summary>
		public void Init(string icon, string num, string name, int id, string bg, int type)
		{
            SweetReward.instance.SetReward(icon, num, name, bg);
            curId = id;
            curType = type;
		}
	}
}
