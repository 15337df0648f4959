/*
 * Lists city maps as portal entries and marks each one locked, open or current, based on the
 * player's level and current map. Clicking an entry sends an enter-map request for it. Init must
 * run before any enter click, because the click's message is an index into the list Init builds.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
	internal class MapPortalFrame : GUIFrame
	{
        /// <summary>
        /// Cast to int and passed to each item's setState.
        /// </summary>
        enum StateEnu{
            UnOpen=0,
            Open=1,
            Current=2,
        }
        
		public static MapPortalFrame Instance = null;
		/// <summary>
		/// Config ids of city maps in scan order; position i matches view item i.
		/// </summary>
		private List<int> mapIdList = new List<int>();

		public MapPortalFrame()
		{

		}

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<MapPortalFrame>("MapPortal");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("MapPortal", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("MapPortal_ClickBg", MapPortal_ClickBg);
			App.game.guiMgr.RegisterEvent("MapPortal_Close", MapPortal_Close);
            App.game.guiMgr.RegisterEvent("MapPortal_enter", MapPortal_enter);
			App.game.guiMgr.RegisterCloseEvent("MapPortal", MapPortal_Close);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("MapPortal_ClickBg");
			App.game.guiMgr.UnRegisterEvent("MapPortal_Close");
            App.game.guiMgr.UnRegisterEvent("MapPortal_enter");
			App.game.guiMgr.UnRegisterCloseEvent("MapPortal");
		}

		public override void Start()
		{
			base.Start();
		}

		public override void Update()
		{
			base.Update();
		}

        /// <summary>
        /// msg is the item's position: "2" enters the third city map found by Init.
        /// </summary>
        private void MapPortal_enter(string msg){
            int index=int.Parse(msg);
            MsgScene.SendEnterMap(mapIdList[index]);
        }

		private void MapPortal_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("MapPortal");
			UnRegister();
		}
		private void MapPortal_ClickBg(string msg)
		{
			App.game.guiMgr.CloseFrame("MapPortal");
			UnRegister();
		}

		public void Init()
		{
			mapIdList.Clear();
			// Scans ids 0 to count-1 and keeps those whose iscitymap is 1.
			int count = s_city_info.GetDataCount();
            s_city_info.s_city_info_data data=null;
			for (int i = 0; i < count; ++i)
			{
				data = s_city_info.GetDataById(i);
				if (data.iscitymap == 1)
				{
					mapIdList.Add(i);
				}
			}
			MapPortal.Instance.mapPortalItemsControl.CreateItems(mapIdList.Count);
			MapPortalItem mapPortalItem = null;
			StateEnu state = StateEnu.UnOpen;
			// Init reads MapId from this, so it expects to run in the NPC scene.
			NpcSceneState netState = App.game.sceneMgr.State as NpcSceneState;
			for (int i = 0; i < mapIdList.Count; ++i)
			{
				data = s_city_info.GetDataById(mapIdList[i]);
				mapPortalItem = MapPortal.Instance.mapPortalItemsControl.GetItem(i);
				// Example: at level 10, a map requiring level 15 is UnOpen and shows the
				// level_open text with 15. At level 15 or above it is Current when it is the NPC
				// scene's map, otherwise Open.
				if (App.game.localUserData.Level >= data.level)
				{
					if (netState.MapId == mapIdList[i])
					{
						state = StateEnu.Current;
					}
					else
					{
						state = StateEnu.Open;
					}
				}
				else
				{
					state = StateEnu.UnOpen;
					mapPortalItem.SetLevel(App.game.multiLangMgr.GetText("level_open", data.level.ToString()));
				}

				mapPortalItem.setState((int)state );
				mapPortalItem.SetName(App.game.multiLangMgr.GetText(data.mapName));
				mapPortalItem.SetSceneBg(data.icon);
			}
		}
	}
}
