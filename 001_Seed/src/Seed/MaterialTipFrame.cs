/*
 * Shows where an item can be obtained. SetItem fills in the item name and adds one entry per
 * listed stage, each with its remaining plays and a red-point flag. Clicking an entry opens that
 * stage on the single-player map. Clicking the item shows its tooltip. Closing, clicking the
 * background or going to a stage each close and unregister the frame.
 */
using System;

namespace Seed
{
	internal class MaterialTipFrame : GUIFrame
	{
		public static MaterialTipFrame Instance = null;
        private int itemid = 0;//入手途径配置中的道具id
		public MaterialTipFrame()
		{

		}

		public static void Register(bool Show = false)
		{
			App.game.guiMgr.RegisterFrame<MaterialTipFrame>("MaterialTip");
			if (Show)
				App.game.guiMgr.ShowFrame("MaterialTip");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("MaterialTip", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("MaterialTip_ClickBg", MaterialTip_ClickBg);
			App.game.guiMgr.RegisterEvent("MaterialTip_Close", MaterialTip_Close);
            App.game.guiMgr.RegisterEvent("MaterialTip_Item", MaterialTip_Item);
			App.game.guiMgr.RegisterEvent("MaterialTip_Go", MaterialTip_Go);
			App.game.guiMgr.RegisterCloseEvent("MaterialTip", MaterialTip_Close);

		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("MaterialTip_ClickBg");
			App.game.guiMgr.UnRegisterEvent("MaterialTip_Close");
            App.game.guiMgr.UnRegisterEvent("MaterialTip_Item");
			App.game.guiMgr.UnRegisterEvent("MaterialTip_Go");
			App.game.guiMgr.UnRegisterCloseEvent("MaterialTip");
		}
		public override void Start()
		{
			base.Start();
		}

		public override void Update()
		{
			base.Update();
		}
		private void MaterialTip_ClickBg(string msg)
		{
			CloseUI();
		}

		private void MaterialTip_Close(string msg)
		{
			CloseUI();
		}

		public void CloseUI()
		{
			App.game.guiMgr.CloseFrame("MaterialTip");
			UnRegister();
		}

        private void MaterialTip_Item(string msg)
        {
            // itemid stays 0 until SetItem runs, so the tooltip only appears after an item is set.
            if (itemid > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(itemid, 5);
            }
        }

		private void MaterialTip_Go(string msg)
		{
            // msg carries the stage id. For a positive id, the map holding that stage is looked
            // up, the single-player map frame is registered and shown at that stage, and an open
            // bag is closed. The tip is closed afterwards whether or not a stage was opened.
            int passId =Convert.ToInt32(msg);
            if (passId > 0)
            {
                int mapId = CommonTools.GetMapIdByPassId(passId);
                SinglePveMapFrame.Register();
                SinglePveMapMgr.Instance.ShowMap(mapId,passId);
                if (BagFrame.Instance != null)
                {
                    BagFrame.Instance.CloseBag();
                }
            }
            CloseUI();
		}

        /// <summary>
        /// 设置的时候要传入道具id
        /// </summary>
        public void SetItem(int Id, string mapId)
        {
            // mapId is a comma-separated list of stage ids; "101,102" adds entries 0 and 1. Each
            // id is resolved to its map and looked up in the local player's single-player data.
            itemid = Id;
            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(Id);
            if (itemData != null)
            {
                MaterialTip.Instance.Equipname.text = App.game.multiLangMgr.GetText(itemData.name);

            }
            string[] mapIdStr = mapId.Split(',');
            for (int i = 0; i < mapIdStr.Length; i++)
            {
                if (i < mapIdStr.Length)
                {
                    int passId = Convert.ToInt32(mapIdStr[i]);//关卡Id
                    int mapid = CommonTools.GetMapIdByPassId(passId); // 地图Id;
                    SinglePVEUserData.MapInfo map_info = null;
                    map_info = App.game.localUserData.SinglePveData.SingleMapInfo[mapid].ordinary_maplist[passId];
                    s_pve_info.s_pve_info_data pve_info = s_pve_info.GetDataById(passId);
                    // Stages lacking config data or player map info are skipped, and their index i
                    // is not used.
                    if (pve_info != null && map_info != null)
                    {
                        string mapname = App.game.multiLangMgr.GetText(pve_info.mapName);
                        bool showRedPoint = false;
                        // Only stages with playTimesB above 0 get a play-count suffix built from
                        // text 700609. A count of 0 is wrapped in [FF0000]…[-] color markup and
                        // also raises the red point.
                        if (map_info.playTimesB > 0)//多次挑战的关卡
                        {
                            if (map_info.playTimes == 0)
                            {
                                mapname += "(";
                                string text = "[FF0000]" + map_info.playTimes.ToString() + "[-]";
                                mapname += App.game.multiLangMgr.GetText(700609, text);
                                mapname += ")";
                                showRedPoint = true;
                            }
                            else
                            {
                                mapname += "(";
                                string temp = map_info.playTimes.ToString();
                                mapname += App.game.multiLangMgr.GetText(700609, temp);
                                mapname += ")";
                            }
                        }

                        // A stage without stars also gets the red point; for example, 0 stars with
                        // plays left still shows it.
                        if(map_info.stars<=0)
                            showRedPoint=true;
                        //add item
                        MaterialTip.Instance.AddItem(i, passId, mapname, showRedPoint);
                    }
                }
            }
        }

	}
}
