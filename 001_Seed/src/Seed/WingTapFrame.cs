/*
 * Runs the tab bar shown beside the wing and spirit screens. Init builds the tabs and opens the
 * wing tab by default, and each tab handler closes the other screen before opening its own and
 * highlighting its tab. Closing the bar also closes whichever of those screens is open.
 */
namespace Seed
{
	using UnityEngine;
	
	internal class WingTapFrame
	:GUIFrame
	{
		public static WingTapFrame Instance=null;
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<WingTapFrame>("WinTap");
		}
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("WinTap", true);
		}
		
		public override void RegisterEvents()
		{
			Instance=this;
			App.game.guiMgr.RegisterEvent("WinTap_Close", new GUIMgr.ButtonEvent(WinTap_Close));
			App.game.guiMgr.RegisterEvent("WinTap_Wing", new GUIMgr.ButtonEvent(WinTap_Wing));
			// The frame's generic close action is routed to WinTap_Close as well.
			App.game.guiMgr.RegisterCloseEvent("WinTap", WinTap_Close);
			App.game.guiMgr.RegisterEvent("WinTap_Jingling", new GUIMgr.ButtonEvent(WinTap_Jingling));
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("WinTap_Close");
			App.game.guiMgr.UnRegisterEvent("WinTap_Wing");
			App.game.guiMgr.UnRegisterCloseEvent("WinTap");
			App.game.guiMgr.UnRegisterEvent("WinTap_Jingling");
		}
		
		public override void Start()
		{
			base.Start();
			Init();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		void WinTap_Close(string msg)
		{
			if (App.game.guiMgr.getFrame("Wing") != null)
			{
				WingFrame.Instance.Wing_Close();
			}
			if (App.game.guiMgr.getFrame("Jingling")!=null)
			{
				JinglingFrame.Instance.Jingling_Close();
			}
			App.game.guiMgr.CloseFrame("WinTap");
			UnRegister();
		}
		/// <summary>
		/// Lets other code close the bar through the same path as its close button.
		/// </summary>
		public void Release()
		{
			WinTap_Close(string.Empty);
		}
		void WinTap_Wing(string msg)
		{
			//在小精灵界面
			if (null!=JinglingFrame.Instance)
			{
				JinglingFrame.Instance.Jingling_Close();
			}
			//在光翼界面
			if (null!=App.game.guiMgr.getFrame("Wing"))
			{
				// Returns early when the wing frame already exists, so pressing the tab again does
				// not register it twice.
				return;
			}
			WingFrame.Register();
			App.game.guiMgr.ShowFrame("Wing", false);
			RefreshTabEffect(0);
		}
		
		void WinTap_Jingling(string msg)
		{
			// The spirit tab is gated by the configured level spirit_level_open, and below it only
			// a tip is shown; otherwise the wing screen closes and a spirit page request is sent.
			int openLv	= int.Parse(SysDef.GetConfig("spirit_level_open"));
			if (App.game.localUserData.Level < openLv)
			{
				string tipText	= App.game.multiLangMgr.GetText("level_open_func", new string[]{openLv.ToString()});
				ObtainTipsFrame.AddStringTip(tipText);
				return;
			}
			//在光翼界面
			if (null!=WingFrame.Instance)
			{
				WingFrame.Instance.Wing_Close();
			}
			MsgPet.SendSpritePage();
			RefreshTabEffect(1);
		}
		
		void Init()
		{
			int tabCount			=	1;
			WinTap.Instance.CreateItem(tabCount);
			
			string[] tapName		=	new string[] {"tapWing"};
			string[] tapHint		=	new string[] {"wing_wing_title"};
			string[] tapClickMsg	=	new string[] {"WinTap_Wing"};
			string[] tapIcon		=	new string[] {"left_tab_icon_wing"};
			string[] tapLv			=	new string[] {""};
			UIWinTapItem it			= null;
			string _tapHintText		= string.Empty;
			int _needLevel			= 0;
			for (int i=0; i<tabCount; ++i)
			{
				it				=	WinTap.Instance.GetTapItem(i);
				//编辑器上记号用
				it.name		=	tapName[i];
				
				_tapHintText	=	App.game.multiLangMgr.GetText(tapHint[i]);
				// An empty level key means no requirement, level 0; otherwise the level is read
				// from config, and a locked tab shows the level text and no hint.
				if (!string.IsNullOrEmpty(tapLv[i]))
				{
					_needLevel	= int.Parse(SysDef.GetConfig(tapLv[i]));
				}
				else
				{
					_needLevel	= 0;
				}
				if (_needLevel > App.game.localUserData.Level)
				{
					string _levelText	= App.game.multiLangMgr.GetText("level_open_lock", new string[]{_needLevel.ToString()});
					WinTap.Instance.SetLock(i,true,_levelText);
					//暂时取消图片描述
					_tapHintText		= string.Empty;
				}
				else
				{
					WinTap.Instance.SetLock(i,false,string.Empty);
				}

				WinTap.Instance.SetTapItemInfo(i, tapClickMsg[i], _tapHintText, tapIcon[i], _needLevel);
				//最初菜单栏都没有特效
				WinTap.Instance.SetEffect(i, false);
			}	
			
			//默认点击Wing
			if (tabCount>0)
			{
				// Opens the wing screen once the tabs are built.
				WinTap_Wing(string.Empty);
			}
		}
		
		public void RefreshTabEffect(int clickIndex)
		{
			WinTap.Instance.OnActive(clickIndex);
		}
	}
}
