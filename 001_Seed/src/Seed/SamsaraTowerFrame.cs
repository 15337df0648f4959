/*
 * Runs the tower map screen for a climb whose floors are grouped ten to a block. Init builds one
 * floor item per block from the floor table and places the character from the static now_floor.
 * ResetButtons then decides which of Climb, Start, free Reset, paid Purchase or VIP upgrade to
 * show. Update plays back the reward records queued in SamsaraRecordList, one every half second,
 * each adding a record line and advancing the footsteps, and recomputes the buttons when the queue
 * empties. The static fields hold progress and reset counts that Init and ResetButtons read, so
 * they need their values before Start runs.
 */
using System.Collections.Generic;
using lib;
using UnityEngine;

namespace Seed
{
	class SamsaraTowerFrame : GUIFrame
	{
		public static int max_floor = 0;    // 胜利的最高楼层
		/// <summary>
		/// A value of zero or less makes ResetButtons show the reset area even on floor 1.
		/// </summary>
		public static int hp_floor = 0;
		/// <summary>
		/// Number of resets already used. ResetButtons uses it to index the VIP samsara cost list.
		/// </summary>
		public static int challenge = 0;
        public static int reset_cost = 0;   // 再次挑战的花费
        /// <summary>
        /// Floor the player is on. Init derives the block and the step position from it.
        /// </summary>
        public static int now_floor = 0;

        /// <summary>
        /// Seconds until the next queued record is played. Starting at 0 plays the first one on the
        /// first update.
        /// </summary>
        float SamsaraTime = 0;
		public static SamsaraTowerFrame Instance;

		public class SamsaraRecord
		{
            public int floor;
            public int reward_id;                 // 奖励id
            public ItemType reward_type;              // 1-铜币 2-魔晶 3-宝石 4-经验 5-道具
            public int reward_num;                //实际获得数量
		}

		/// <summary>
		/// Queue consumed from the front by Update. Each entry becomes one record line and one
		/// footstep.
		/// </summary>
		public List<SamsaraRecord> SamsaraRecordList = new List<SamsaraRecord>();

		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<SamsaraTowerFrame>("SamsaraTower");

            if (isShow)
            {
                App.game.guiMgr.ShowFrame("SamsaraTower", false);
            }            
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("SamsaraTower", false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("SamsaraTower_Back", SamsaraTower_Back);
			App.game.guiMgr.RegisterEvent("SamsaraTower_Start", SamsaraTower_Start);
			App.game.guiMgr.RegisterEvent("SamsaraTower_Climb", SamsaraTower_Climb);
			App.game.guiMgr.RegisterEvent("SamsaraTower_FreeReset", SamsaraTower_FreeReset);
            App.game.guiMgr.RegisterEvent("SamsaraTower_Purchase", SamsaraTower_Purchase);
            App.game.guiMgr.RegisterEvent("SamsaraTower_UpgradeVIP", SamsaraTower_UpgradeVIP);
            App.game.guiMgr.RegisterCloseEvent("SamsaraTower", SamsaraTower_Back);
		}

		public override void UnRegisteEvents()
		{
            Instance = null;
			App.game.guiMgr.UnRegisterEvent("SamsaraTower_Back");
			App.game.guiMgr.UnRegisterEvent("SamsaraTower_Start");
			App.game.guiMgr.UnRegisterEvent("SamsaraTower_Climb");
			App.game.guiMgr.UnRegisterEvent("SamsaraTower_FreeReset");
            App.game.guiMgr.UnRegisterEvent("SamsaraTower_Purchase");
            App.game.guiMgr.UnRegisterEvent("SamsaraTower_UpgradeVIP");
            App.game.guiMgr.UnRegisterCloseEvent("SamsaraTower");
        }

		public override void Start()
		{
			base.Start();
			Init();
        }

		public override void Update()
		{
			base.Update();
            // Example: floor 23 maps to block index 2, step 2. Floor 30 gives step 9, the last of
            // its block, so block 2 is marked cleared (state 2) and block 3 current (state 1).
            if (SamsaraRecordList.Count > 0)
            {
                SamsaraTime -= Time.deltaTime;
                if (SamsaraTime <= 0.0f)
                {
                    SamsaraTime = 0.5f;
					string icon_name = "";
					string itemname = "";
					// Goods rewards take their icon and name from the item table by reward_id.
					// Other types use the generic resource icon and name for the type.
					if (SamsaraRecordList[0].reward_type == ItemType.Goods)
                    {
						s_item_info.s_item_info_data data = s_item_info.GetDataById(SamsaraRecordList[0].reward_id);
						icon_name = data.icon;
						itemname = App.game.multiLangMgr.GetText(data.name);
                    }
					else
					{
                        icon_name = CommonTools.GetPackageResIconName((int)SamsaraRecordList[0].reward_type);
						itemname = CommonTools.GetPackageResName((int)SamsaraRecordList[0].reward_type);
					}

					// reward_num is passed in the icon_name position. AddRecord joins its three
					// string arguments with commas in the order given.
					AddRecord(SamsaraRecordList[0].floor, SamsaraRecordList[0].reward_num.ToString(), icon_name, itemname);

                    int index = (SamsaraRecordList[0].floor - 1) / 10;
                    int end = (SamsaraRecordList[0].floor - 1) % 10;
                    SamsaraTower.Instance.FloorItems[index].SetFootStep(end, end, false);

                    if (end == 9)
                    {
                        SamsaraTower.Instance.SetFloorState(index, 2);
						if (index < SamsaraTower.Instance.FloorItems.Count)
						{
                            SamsaraTower.Instance.SetFloorState(index + 1, 1);
						}
                    }

                    // Once the last entry is consumed, the buttons are recomputed for the new
                    // progress.
                    SamsaraRecordList.RemoveAt(0);
                    if (SamsaraRecordList.Count == 0)
                    {
                        ResetButtons();
                    }
                }
            }
		}

		/// <summary>
		/// Floor blocks are built for multiples of ten up to the table count, so with 25 rows only
		/// the blocks ending at 10 and 20 are added.
		/// </summary>
		void Init()
		{
            // 当前登陆玩家形象
			SamsaraTower.Instance.Character.FindChild("Icon").GetComponent<UISprite>().spriteName = CommonTools.GetHeadIcon(App.game.localUserData.Career);
            SamsaraTower.Instance.ResetLabel.text = App.game.multiLangMgr.GetText(700700,new string[]{SysDef.GetConfig("system_daily_refresh_hour")});

			s_samsara_tower_floor.s_samsara_tower_floor_data data;
            int state = 0;
            int point = -1;
			int count = s_samsara_tower_floor.GetDataCount();

			for(int floor = 10; floor <= count; floor += 10)
			{
				data = s_samsara_tower_floor.GetDataById(floor);
                // 判断状态
                state = 0;
                point = -1;
                // The block containing now_floor is current, and point is the step of the last
                // cleared floor in it. For now_floor 23 the block ends at 30 and point = 10 - 8 -
                // 1 = 1 (floors 21 and 22). now_floor 21 gives -1, with nothing cleared. Lower
                // blocks are cleared with point 9, and higher ones stay at state 0 with -1.
                if (floor >= now_floor && floor - 10 < now_floor)
                {
                    // 当前状态
                    state = 1;
                    point = 10 - (floor - now_floor + 1) - 1;
                }
                else if(floor < now_floor)
                {
                    state = 2;
                    point = 9;
                }
                AddFloor(floor, data.bossIcon, state);

                // 设置当前角色的位置
                SamsaraTower.Instance.FloorItems[SamsaraTower.Instance.FloorItems.Count - 1].SetFootStep(0, point, false);
			}

			// max_floor fills both placeholders of the text.
			SamsaraTower.Instance.BestRecord.text = App.game.multiLangMgr.GetText("samsara_best",new string[]{(max_floor).ToString(),max_floor.ToString()});

            // 移动到指定楼层
            int current_floor = (now_floor - 1) / 10;
			if (current_floor > 0)
			{
                SamsaraTower.Instance.SetFloorState(current_floor - 1, 2);
			}

            ResetButtons();
		}

		void SamsaraTower_Back(string msg)
		{
			CommonTools.ReturnToVillage(0);
		}

		void SamsaraTower_Start(string msg)
		{
			// Opens the download frame when DownloadPackageBySamsara returns true for the current
			// floor. Otherwise nothing else is done here.
			if (CommonTools.DownloadPackageBySamsara(now_floor))
            {
                PackageDownLoadFrame.Register();
            }
		}

		void SamsaraTower_Climb(string msg)
		{
            MsgSamsara.SendAutoFight();
		}

        void SamsaraTower_FreeReset(string msg)
        {
            MsgSamsara.SendSamsaraReset();
        }

        void SamsaraTower_UpgradeVIP(string msg)
        {
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("SamsaraTower_UpgradeVIP"), "", null);
        }

        void SamsaraTower_Purchase(string msg)
        {
            // Shows reset_cost as last set by ResetButtons. Confirming calls BuyChallenge, which
            // sends the same reset request as the free button.
            PurchaseDialogFrame.Purchase(App.game.multiLangMgr.GetText("samsara_purchase_details"),
                                         App.game.multiLangMgr.GetText("samsara_purchase_title"),
                                         App.game.multiLangMgr.GetText("Price") + ":", 
                                         reset_cost.ToString(), 
                                         "coin_icon",
                                         32,
                                         32,
                                         BuyChallenge);
        }

        private void BuyChallenge()
        {
            MsgSamsara.SendSamsaraReset();
        }

        public void AddFloor(int floor, string icon, int state)
		{
			string floor_name = App.game.multiLangMgr.GetText("samsara_floor", new string[] { floor.ToString() });
			SamsaraTower.Instance.AddFloor(floor_name, icon, state);
		}

		public void AddRecord(int floor, string icon_name, string icon_bg, string itemname)
		{
			string floor_name = App.game.multiLangMgr.GetText("samsara_challengefloor", new string[] { floor.ToString() });
			SamsaraTower.Instance.AddSamsara(floor_name, icon_name + "," + icon_bg + "," + itemname);
		}   

        /// <summary>
        /// Every button is first hidden with a zero scale. With onlyHideButtons they stay hidden.
        /// </summary>
        public void ResetButtons(bool onlyHideButtons = false)
        {
			SamsaraTower.Instance.Button_Climb.localScale = new Vector3(0, 0, 0);
			SamsaraTower.Instance.Button_Purchase.localScale = new Vector3(0, 0, 0);
			SamsaraTower.Instance.Button_Reset.localScale = new Vector3(0, 0, 0);
			SamsaraTower.Instance.Button_Start.localScale = new Vector3(0, 0, 0);
            SamsaraTower.Instance.Button_UpgradeVIP.localScale = new Vector3(0, 0, 0);
            SamsaraTower.Instance.ResetTimes.transform.localScale = new Vector3(0, 0, 0);            

            if (!onlyHideButtons)
            {
                // The reset area shows past floor 1, or when hp_floor is zero or less.
                if (now_floor > 1 || hp_floor <= 0)
                {
                    SamsaraTower.Instance.ResetTimes.transform.localScale = new Vector3(1, 1, 1);

                    s_vip_info.s_vip_info_data vip_info_data = s_vip_info.GetDataById(App.game.localUserData.Vip);

                    int challenge_count = 0;
                    // The VIP level's samsara value is a comma list of costs, one per reset
                    // allowed at that level. Its length is the reset limit, and the remaining
                    // count is that length minus challenge.
                    if (!string.IsNullOrEmpty(vip_info_data.samsara))
                    {
                        challenge_count = vip_info_data.samsara.Split(',').Length;
                        SamsaraTower.Instance.ResetTimes.text = App.game.multiLangMgr.GetText("samsara_resettime", new string[] { "", (challenge_count - challenge).ToString() });
                    }

                    // Example: costs "0,20,50" with challenge 1 give entry 20, which is positive,
                    // so Purchase shows price 20 and reset_cost becomes 20. No earlier entry is
                    // paid, so count stays 1 and the title reads 1/3. With challenge 0 the entry
                    // is 0, which shows the free Reset button.
                    if (challenge_count > challenge)
                    {
                        // 是否能免费挑战
                        string[] tmps = vip_info_data.samsara.Split(',');
                        if (int.Parse(tmps[challenge]) <= 0)
                        {
                            SamsaraTower.Instance.Button_Reset.localScale = new Vector3(1, 1, 1);
                        }
                        else
                        {
                            SamsaraTower.Instance.Button_Purchase.localScale = new Vector3(1, 1, 1);
                            reset_cost = int.Parse(tmps[challenge]);
                            SamsaraTower.Instance.Button_Purchase.FindChild("value").GetComponent<UILabel>().text = tmps[challenge];
                            int count = 1;
                            for (int index = 0; index < challenge; index++)
                            {
                                if (int.Parse(tmps[index]) > 0)
                                {
                                    count++;
                                }
                            }
                            SamsaraTower.Instance.Button_Purchase.FindChild("Title").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("samsara_reset", new string[] { count.ToString() + "/" + tmps.Length.ToString() });
                        }
                    }
                    else if (App.game.localUserData.Vip < s_vip_info.GetDataCount() - 1)
                    {
                        SamsaraTower.Instance.Button_UpgradeVIP.localScale = new Vector3(1, 1, 1);
                    }
                }

                int floor = 0;
                // The Climb target depends on max_floor. At or above pve_samsara_auto_min it is
                // max_floor less pve_samsara_auto_up, rounded down to a multiple of ten; otherwise
                // it is max_floor rounded down. With max_floor 47 and an auto_up of 5 that is 10 *
                // (int)4.2 = 40. The cast truncates toward zero, so small negative quotients
                // become 0.
                if (max_floor >= int.Parse(SysDef.GetConfig("pve_samsara_auto_min")))
                {
                    floor = 10 * (int)((max_floor - int.Parse(SysDef.GetConfig("pve_samsara_auto_up"))) / 10.0f);
                }
                else
                {
                    floor = 10 * (int)(max_floor / 10.0f);
                }

                // Below the target only Climb shows. Otherwise Start shows while now_floor is
                // within the floor table, and neither shows past its end.
                if (now_floor < floor)
                {
                    SamsaraTower.Instance.Button_Climb.localScale = new Vector3(1, 1, 1);
                }
                else if (now_floor <= s_samsara_tower_floor.GetDataCount())
                {
                    SamsaraTower.Instance.Button_Start.localScale = new Vector3(1, 1, 1);
                }
            }
        }
    }
}
