/*
 * Resource task frame with two views: a main list of resource dungeons built in Init from
 * s_resource_fuben_info, and a map list filled by ResourceTask_Enter. state records which view is
 * shown, and ResourceTask_Close either steps back from the map list or unregisters both this frame
 * and WinTap. Update counts down cool_time each frame and refreshes the stamina and diamond
 * labels. ResourceTask_Start checks remaining attempts, cooldown and stamina in that order before
 * asking to create the map.
 */
using UnityEngine;

namespace Seed
{
    class ResourceTaskFrame : GUIFrame
    {
        public static ResourceTaskFrame Instance = null;
        public float cool_time = 0;//cooling time int seconds
        /// <summary>
        /// Neither this field nor cool_time is set in this class, but ResourceTask_Start reads both
        /// to gate a start.
        /// </summary>
        public int remain_time = 0;

        /// <summary>
        /// Static, so it keeps its value across frame instances. The exp value makes Enter take its
        /// map ids from activity data instead of msg.
        /// </summary>
        public static resourceTaskType type;

        /// <summary>
        /// ResourceTask_Close reads this to decide whether to step back or close the frame.
        /// </summary>
        private int state = 0;  //0:主界面 ； 1：资源界面

        // all event registered in this frame
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ResourceTask_Enter", ResourceTask_Enter);
            App.game.guiMgr.RegisterEvent("ResourceTask_Start", ResourceTask_Start);
            App.game.guiMgr.RegisterEvent("ResourceTask_Drop", ResourceTask_Drop);
            App.game.guiMgr.RegisterEvent("ResourceTask_Panel1", ResourceTask_Panel1);
            App.game.guiMgr.RegisterEvent("ResourceTask_Panel2", ResourceTask_Panel2);
            App.game.guiMgr.RegisterEvent("ResourceTask_close", ResourceTask_closeCopy);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ResourceTask_Enter");
            App.game.guiMgr.UnRegisterEvent("ResourceTask_Start");
            App.game.guiMgr.UnRegisterEvent("ResourceTask_Drop");
            App.game.guiMgr.UnRegisterEvent("ResourceTask_Panel1");
            App.game.guiMgr.UnRegisterEvent("ResourceTask_Panel2");
            App.game.guiMgr.UnRegisterEvent("ResourceTask_close");
        }

        //open UI
        public override void Start()
        {
            base.Start();
            Init();
        }
        /*
        // cool update
        // called per frame when the UI showed
        */
        public override void Update()
        {
            base.Update();
            // The label shows cool_time truncated plus one, so 4.3 seconds left shows as 5 and the
            // last partial second still shows 1. At zero, both cool labels are cleared.
            if (cool_time > 0)
            {
                cool_time -= Time.deltaTime;
                if (cool_time <= 0)
                {
                    cool_time = 0;
                    ResourceTask.Instance.Label_CoolTitle.text = string.Empty;
                    ResourceTask.Instance.Label_CoolTime.text = string.Empty;
                }
                else
                {
                    ResourceTask.Instance.Label_CoolTime.text = CommonTools.FormatTime(((int)cool_time) + 1);
                }
            }

            // Refreshed every frame, so these labels follow localUserData without any sync
            // listener.
            ResourceTask.Instance.Label_Stamina.text = App.game.localUserData.Stamina.ToString();
            ResourceTask.Instance.Label_Diamond.text = App.game.localUserData.Diaminds_Blue.ToString();
            return;
        }


        private void ResourceTask_closeCopy(string msg)
        {
            // Only unregisters this frame and, when the activity list exists, shows it again.
            App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
			if (ActivityListFrame.Instance != null)
			{
				ActivityListFrame.Instance.showFrame(true);
			}
        }

        public void ResourceTask_Close()
        {
            // From the main view, both this frame and WinTap are unregistered. From the map list,
            // the items are cleared and the main view returns.
            if (state == 0)
            {
                App.game.guiMgr.UnRegisterFrame("ResourceTask", false);
                App.game.guiMgr.UnRegisterFrame("WinTap", false);
            }
            else if (state == 1)
            {
                state = 0;
                ResourceTask.Instance.ClearItem();
                ResourceTask.Instance.Trans_Content.gameObject.SetActive(false);
                ResourceTask.Instance.Trans_Main.gameObject.SetActive(true);
            }
        }

        private void Init()
        {
            // Loads the table before iterating its dataMap.
            s_resource_fuben_info.LoadAllData();
            foreach(s_resource_fuben_info.s_resource_fuben_info_data d in s_resource_fuben_info.getInstance().dataMap.Values)
            {
                // dropout is a drop packet id. The packet text is comma-separated, with the reward
                // type first and, for items and skill stones, the item id second; other types use
                // id 0. The pair "dropId,type" is stored with the entry for ResourceTask_Drop.
                int fall_id = int.Parse(d.dropout);
                string[] temp_drop = CommonTools.GetDropPacketData(fall_id).Split(',');
                int fall_type = int.Parse(temp_drop[0]);
                int drop_id = 0;
                if ((fall_type == (int)ItemInstance.type.item) || (fall_type == (int)ItemInstance.type.SKILL_STONE))
                {
                    drop_id = int.Parse(temp_drop[1]);
                }
                string res_name = CommonTools.GetPackageResName(fall_type, drop_id);
                string icon_name = CommonTools.GetPackageResIconName(fall_type, drop_id);
                string quality_bg = CommonTools.GetPackageQualityBg(drop_id, fall_type);
                // The lock text is empty when the player's level meets requirdlevel; otherwise it
                // is text 10185 with the required level.
                ResourceTask.Instance.AddResource(d.pvemap, App.game.multiLangMgr.GetText(d.name), d.showimages, App.game.multiLangMgr.GetText(d.describe), App.game.localUserData.Level >= d.requirdlevel ? string.Empty : App.game.multiLangMgr.GetText(10185, d.requirdlevel.ToString()), quality_bg, icon_name, false, drop_id.ToString() + "," + fall_type.ToString());
            }
            App.game.guiMgr.sendEvnet("ResourceTask_Panel1",string.Empty);
        }

        public void ResourceTask_Enter(string msg)
        {
            ResourceTask.Instance.Trans_Main.gameObject.SetActive(false);
            ResourceTask.Instance.Trans_Content.gameObject.SetActive(true);
            // msg is a comma-separated list of pve map ids, such as "101,102". For the exp type it
            // is replaced by the ids from the activity's fall_map, and all those entries share the
            // activity icon instead of each map's mapIcon.
            string[]tempStr = msg.Split(',');
            switch (type)
            {
                case resourceTaskType.exp:
                    {
                        string list = MsgActivities.getJasonAryByType((int)gift.ActivityType.AnyMap, ActivityFrame.activityID);
                        tempStr = getExpMapIDs(list).Split(',');
                        string expIcon = getExpCopyIcon(list);
                        for (int i = 0, tempLength = tempStr.Length; i < tempLength; i++)
                        {
                            int id = int.Parse(tempStr[i]);
                            s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(id);
                            ResourceTask.Instance.AddItem(data.stars, data.costStamina, App.game.localUserData.Level >= data.requiredLevel ? string.Empty : App.game.multiLangMgr.GetText(10185, data.requiredLevel.ToString()), expIcon, id);
                        }
                    }
                    break;
                default:
                    for (int i = 0, tempLength = tempStr.Length; i < tempLength; i++)
                    {
                        int id = int.Parse(tempStr[i]);
                        s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(id);
                        ResourceTask.Instance.AddItem(data.stars, data.costStamina, App.game.localUserData.Level >= data.requiredLevel ? string.Empty : App.game.multiLangMgr.GetText(10185, data.requiredLevel.ToString()), data.mapIcon, id);
                    }
                    break;
            }
            App.game.guiMgr.sendEvnet("ResourceTask_Panel2",string.Empty);
            // Marks the map list as shown, so the next ResourceTask_Close returns to the main
            // view.
            state = 1;
        }

        public void ResourceTask_Start(string msg)
        {
            int id = int.Parse(msg);
            s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(id);
            // Checks run in a fixed order: no remaining attempts, then cooldown, then stamina. A
            // stamina shortfall opens the stamina purchase request instead of starting the map.
            if (remain_time == 0)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("ExceedLimit_limit_times"));
            }
            else if (cool_time > 0)
            {
                // The time here is truncated without the +1 used in Update, so 4.3 seconds shows
                // as 4.
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700695, CommonTools.FormatTime((int)cool_time)));
            }
            else if (App.game.localUserData.Stamina < data.costStamina)
            {
                MsgProfile.SendFindStaminaBuy(true);
            }
            else
            {
                MsgPVE.SendCreateSingleMap(id, false);
            }
        }
        public void ResourceTask_Drop(string msg)
        {
            // msg is the "dropId,type" pair stored by Init, passed to CreateItemTips in that
            // order.
            string[] tempStr = msg.Split(',');
            ToolTipsMgr.Instance.CreateItemTips(int.Parse(tempStr[0]), int.Parse(tempStr[1]));
        }
        private void ResourceTask_Panel1(string msg)
        {

        }
        private void ResourceTask_Panel2(string msg)
        {

        }
        /// <summary>
        /// Joins the map_id of each fall_map entry with commas: entries with 101 and 102 give
        /// "101,102".
        /// </summary>
        private string getExpMapIDs(string list)
        {
            string ids = string.Empty;
            Boomlagoon.JSON.JSONObject tempJason = Boomlagoon.JSON.JSONObject.Parse(list);
            Boomlagoon.JSON.JSONArray fallBigMap = tempJason.GetArray("fall_map");
            for (int i = 0; i < fallBigMap.Length; i++)
            {
                Boomlagoon.JSON.JSONObject tempmap = Boomlagoon.JSON.JSONObject.Parse(fallBigMap[i].ToString());
                int map_id = (int)(tempmap.GetNumber("map_id"));
                ids += map_id.ToString();

                if (i < fallBigMap.Length - 1)
                    ids += ",";
            }
            return ids;
        }
        private string getExpCopyIcon(string list)
        {
            string icon = string.Empty;
            Boomlagoon.JSON.JSONObject tempJason = Boomlagoon.JSON.JSONObject.Parse(list);
            // show_fall_type and show_fall_id are read as strings and parsed before the icon name
            // is built.
            int bigMapType = int.Parse(tempJason.GetString("show_fall_type"));
            int bigMapId = int.Parse(tempJason.GetString("show_fall_id"));
            icon = CommonTools.GetPackageResIconName(bigMapType, bigMapId);
            return icon;

        }

    }




}
