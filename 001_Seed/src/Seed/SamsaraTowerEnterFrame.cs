/*
 * Drives the entry screen of a timed tower activity. Init parses the activity's JSON config into
 * stamina limits and prices, fills the SamsaraTowerEnter view, works out the schedule state from
 * the time field and picks a default starting floor. Update then runs a small state machine on
 * three flags: it counts down to the next session (isNext), then through the open session
 * (canPlay), and otherwise shows a closed message. Button events registered through guiMgr route
 * to handlers that check canPlay, the selected floor and stamina before opening a team room (type
 * 24) or sending a fight request directly. The reward frame reads the static topFloor after Init
 * has set it.
 */
using Boomlagoon.JSON;
using UnityEngine;

namespace Seed
{
	class SamsaraTowerEnterFrame : GUIFrame
	{
		/// <summary>
		/// Activity type. The value 24 selects the multiplayer stamina pool, icon, room flow and
		/// reward text, and any other value selects the single-player ones.
		/// </summary>
		public static int type = 0;
		/// <summary>
		/// Number of rows in the floor table, set by Init. The reward frame compares the current
		/// floor against it.
		/// </summary>
		public static int topFloor;
        public static int revivePrice;
		public int maxFloor;
        public int nowFloor;
        public int selectFloor;
        public int challenge;
		/// <summary>
		/// Schedule code read by Init. -1 means the activity is over, zero or more is the seconds
		/// until the next session, and below -1 is the negated seconds left in the running session.
		/// </summary>
		public int time;
		/// <summary>
		/// Length in seconds of the session that follows the countdown when time is zero or more.
		/// </summary>
		public int intervalTime;
		public int staminaPrice;
        public static SamsaraTowerEnterFrame Instance;

        /// <summary>
        /// Init overwrites this from the first entry of the stamina array, so 100 only holds until
        /// then.
        /// </summary>
        int maxStamina = 100;
        int costStamina;
        float remainTime;
        float nextTime;
        bool canPlay;
        bool isOver;
        bool isNext;
        /// <summary>
        /// Set after the floor list is first opened, so later openings reset the existing items
        /// instead of adding them again.
        /// </summary>
        bool hasAddFloors;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<SamsaraTowerEnterFrame>("SamsaraTowerEnter");
			App.game.guiMgr.ShowFrame("SamsaraTowerEnter", false);
        }

        public static void UnRegister()
        {
			App.game.guiMgr.UnRegisterFrame("SamsaraTowerEnter",false);
        }

        public override void RegisterEvents()
        {
            // Instance lets other code reach this frame while its events are registered.
            // UnRegisteEvents clears it.
            Instance = this;
            App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_start", SamsaraTowerEnter_start);
			App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_reward",SamsaraTowerEnter_reward);
			App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_rankList",SamsaraTowerEnter_rankList);
			App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_buyStrength",SamsaraTowerEnter_buyStrength);
            App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_openFloor", SamsaraTowerEnter_openFloor);
            App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_closeFloor", SamsaraTowerEnter_closeFloor);
            App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_selectFloor", SamsaraTowerEnter_selectFloor);
            App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_Tips", SamsaraTowerEnter_Tips);
            App.game.guiMgr.RegisterEvent("SamsaraTowerEnter_close", SamsaraTowerEnter_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_start");
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_reward");
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_rankList");
			App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_buyStrength");
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_openFloor");
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_closeFloor");
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_selectFloor");
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_Tips");
            App.game.guiMgr.UnRegisterEvent("SamsaraTowerEnter_close");
        }

        public override void Start()
        {
            base.Start();
		}

		public override void Update()
		{
			base.Update();
        
			// Countdown phase. When nextTime reaches zero the session opens, and the canPlay block
			// below starts ticking on the same frame.
			if(isNext)
			{
				if(nextTime > 0)
				{
					nextTime -= Time.deltaTime;
					SamsaraTowerEnter.Instance.SetRemainTime(CommonTools.FormatTime((int)nextTime));
				}
				else if(nextTime <= 0)
				{
					canPlay = true;
					isNext = false;
				}
			}

			// Session phase. remainTime falls each frame. Once it drops below zero, canPlay is
			// cleared and remainTime is pinned at 0, so from the next frame the else branch shows
			// the closed title and text.
			if(canPlay)
			{
				if(remainTime > 0)
				{
					remainTime -= Time.deltaTime; 
					SamsaraTowerEnter.Instance.SetRemainTime(CommonTools.FormatTime((int)remainTime));
				    
					if(remainTime < 0)
					{
						canPlay = false;
						remainTime = 0;
					}
				}
			}
			else
			{
				// While neither counting down nor open, the closed texts are rewritten on every
				// frame.
				if(!isNext)
				{
					canPlay = false;
					SamsaraTowerEnter.Instance.SetTimeTitle(App.game.multiLangMgr.GetText(21000353));
					SamsaraTowerEnter.Instance.SetRemainTime(App.game.multiLangMgr.GetText(21000355));
				}
			}
		}

        /// <summary>
        /// Reads nowFloor, maxFloor, time and intervalTime and uses SamsaraTowerEnter.Instance, so
        /// those fields must be set and the view must exist before the call.
        /// </summary>
        public void Init()
        {
			// Config string for the current type. begin_date and end_date are converted with
			// CommonTools.getCurrentDate, and only their month and day go into the open-time text.
			string jasonStr = MsgActivities.getJasonAryByType(type); 
			JSONObject jasonObj = JSONObject.Parse(jasonStr);
			string describe = jasonObj.GetString("describe");
			long begin = (long)jasonObj.GetNumberOrStr("begin_date");
			long end = (long)jasonObj.GetNumberOrStr("end_date");
			System.DateTime beginDate = CommonTools.getCurrentDate(begin);
			System.DateTime endDate = CommonTools.getCurrentDate(end);
			string date = App.game.multiLangMgr.GetText(21000338,new string[]{
				beginDate.Month.ToString(),
				beginDate.Day.ToString(),
                endDate.Month.ToString(),
                endDate.Day.ToString()
			});
			// stamina holds [max, cost per run] and price holds [stamina purchase price, revive
			// price]. int.Parse throws if an entry is not an integer.
			JSONArray stamina = jasonObj.GetArray("stamina");
            maxStamina = int.Parse(stamina[0].ToString());
            costStamina = int.Parse(stamina[1].ToString());
			JSONArray price = jasonObj.GetArray("price");
			staminaPrice = int.Parse(price[0].ToString());
            revivePrice = int.Parse(price[1].ToString());

			SamsaraTowerEnter.Instance.SetOpenTime(date);
			SamsaraTowerEnter.Instance.SetTowerDescribe(describe);
			// Floors start at 1, so a value below 1 is shown as a dash.
			if(nowFloor >= 1)
			{
                SamsaraTowerEnter.Instance.SetCurrentFloor(nowFloor.ToString());
			} else {
				SamsaraTowerEnter.Instance.SetCurrentFloor("-");
			}
            SetSamsaraStamina(type == 24 ? App.game.localUserData.multiSamsaraStamina : App.game.localUserData.singleSamsaraStamina);
            SamsaraTowerEnter.Instance.SetActivityIcon(type == 24 ? "multiSamsaraTowerIcon" : "singleSamsaraTowerIcon");
			s_samsara_tower_floor.LoadAllData();
			topFloor = s_samsara_tower_floor.getInstance().dataMap.Count;

			// Example: time = -300 gives an open session with remainTime 300. time = 60 with
			// intervalTime 1800 counts down 60 seconds and then opens a 1800-second session.
			if(time == -1)
			{
				canPlay = false;
				isOver = true;
				SamsaraTowerEnter.Instance.SetTimeTitle(App.game.multiLangMgr.GetText(21000353));
                SamsaraTowerEnter.Instance.SetRemainTime(App.game.multiLangMgr.GetText(21000355));
			} else if(time >= 0) {
				canPlay = false;
                
				isNext = true;
				isOver = false;
                
				nextTime = time;
                remainTime = intervalTime;
                
                SamsaraTowerEnter.Instance.SetTimeTitle(App.game.multiLangMgr.GetText(21000353));
			} else if(time < -1) {
				canPlay = true;
				isOver = false;
				remainTime = -time; 
				
				SamsaraTowerEnter.Instance.SetTimeTitle(App.game.multiLangMgr.GetText(21000354));
			}

			// The default floor is the first floor of the highest five-floor block reached, so
			// maxFloor 12 gives row 2 and selectFloor 11. At or past topFloor the row steps back
			// one, so maxFloor 20 with topFloor 20 gives 16 rather than 21.
			int row = Mathf.FloorToInt(maxFloor/5f);
			if(maxFloor >= topFloor)
			{
                row--;
            }
            selectFloor = row * 5 + 1;
			SamsaraTowerEnter.Instance.SetSelectFloor(selectFloor);
			SamsaraTowerEnter.Instance.ShowSelectFloor(true);
        }

        void SamsaraTowerEnter_start(string msg)
        {
            // Checks run in order: an open session, a chosen floor, then a positive stamina in the
            // pool for this type. Each failure shows a tip and stops.
            if (!canPlay)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000379));

                return;
            }
			if(selectFloor < 1)
			{
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000349));

				return;
			}
            if (type == 24)
            {
                if (App.game.localUserData.multiSamsaraStamina <= 0)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000352));

                    return;
                }
                else
                {
                    // Type 24 goes through the team room list, seeded with the floor, the stamina
                    // cost and the balance. Other types send the fight request at once.
                    TeamRoomListFrame.Register();

                    TeamRoomListFrame.Instance.Init(type, selectFloor);
                    TeamRoomList.Instance.setStaminaIcon("tili_samsara");
                    TeamRoomListFrame.Instance.SetStaminaNum(costStamina, App.game.localUserData.multiSamsaraStamina);
                }
            }
            else
            {
                if (App.game.localUserData.singleSamsaraStamina <= 0)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000352));

                    return;
                }
                else
                {
                    MsgSamsara.SendFight(type, selectFloor);
                }
            }
        }
        void SamsaraTowerEnter_reward(string msg)
        {
            CommonActivityDescribeFrame.Register();
            if (type == 24)
            {
                CommonActivityDescribeFrame.Instance.Init(App.game.multiLangMgr.GetText(21000374));
            }
            else
            {
                CommonActivityDescribeFrame.Instance.Init(App.game.multiLangMgr.GetText(21000373));
            }
        }
        void SamsaraTowerEnter_rankList(string msg)
        {
			MsgSamsara.GetSamsaraRank(type);
        }
		void SamsaraTowerEnter_buyStrength(string msg)
		{
			// Passes the stamina price as the first argument and the maximum stamina as the
			// second.
			int current = staminaPrice;
			int max = maxStamina;

            TeamStaminaBuyFrame.Register();
            TeamStaminaBuyFrame.Instance.Init(current, max);
        }
		void SamsaraTowerEnter_openFloor(string msg)
		{
			// Uses the same row rule as Init, so the list starts at the default floor's block. Row
			// 2 adds items for floors 11, 6 and 1 in that order.
			int row = Mathf.FloorToInt(maxFloor/5f);
			if(maxFloor >= topFloor)
			{
				row--;
			}
			SamsaraTowerEnter.Instance.ShowButtonOpen(false);
			SamsaraTowerEnter.Instance.ShowFloors(true);
			// Items are added only once per frame instance. Later openings call ResetFloors on the
			// existing ones.
			if(!hasAddFloors)
			{
				for(;row >= 0; row--)
				{
					SamsaraTowerEnter.Instance.AddFloorItem(row*5 + 1);
				}
				hasAddFloors = true;
			}
			else
			{
				SamsaraTowerEnter.Instance.ResetFloors();
			}

		}
		void SamsaraTowerEnter_closeFloor(string msg)
		{
			SamsaraTowerEnter.Instance.ShowButtonOpen(true);
			SamsaraTowerEnter.Instance.ShowFloors(false);
		}
		void SamsaraTowerEnter_selectFloor(string msg)
		{

			// msg carries the floor number as text, and int.Parse throws on anything else. The
			// list is then closed through the close handler.
			selectFloor = int.Parse(msg);
			SamsaraTowerEnter.Instance.SetSelectFloor(selectFloor);
			SamsaraTowerEnter.Instance.ShowSelectFloor(true);
			SamsaraTowerEnter_closeFloor("");
		}
		void SamsaraTowerEnter_Tips(string msg)
		{
			ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000125));
		}
		void SamsaraTowerEnter_close(string msg)
		{
            // Closes the frame, then unregisters it.
            App.game.guiMgr.CloseFrame("SamsaraTowerEnter");
            UnRegister();
        }

		/// <summary>
		/// Draws the bar against maxStamina, so it reflects the config only after Init has parsed
		/// it.
		/// </summary>
		public void SetSamsaraStamina(int current)
		{
			SamsaraTowerEnter.Instance.SetStrengthBarProgress(current, maxStamina);
		}
    }
}
