/*
 * Drives an exchange-activity screen. Init builds one row per exchange table entry, showing its
 * required bag items and how many exchanges remain. ShowDrop lists the possible drops of a chosen
 * row, and Sweet_Treasure sends the exchange request for that row. Once outside code sets isPlay
 * and the drop fields, Update runs a highlight over the drop list: first slow, then fast, then
 * slow until it lands on the entry matching dropId and dropNum, which opens SweetRewardFrame.
 * State is shared with the Sweet view singleton (dropList, effect, labels), and handlers arrive
 * through guiMgr events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Seed
{
	class SweetFrame : GUIFrame 
	{
        /// <summary>
        /// Set from outside to start the highlight. While it is true, close, ask and exchange
        /// requests are ignored, and CheckEffect clears it once the highlight rests on the won
        /// drop.
        /// </summary>
        public bool isPlay = false;
		/// <summary>
		/// Position of the highlight within Sweet.instance.dropList. It wraps to 0 past the end and
		/// is set back to 0 by Reset.
		/// </summary>
		int index = 0;
		/// <summary>
		/// dropId, dropType and dropNum describe the won drop that Play must stop on and that
		/// Sweet_ShowReward displays.
		/// </summary>
		public int dropId = 0;
        public lib.ItemType dropType;
		public int dropNum = 0;
		/// <summary>
		/// Exchange id of the row whose drops are shown. Sweet_ShowDrop sets it and Sweet_Treasure
		/// sends it.
		/// </summary>
		int curId = 0;
		/// <summary>
		/// Remaining exchanges per row, indexed by exchange id minus one and sized from the table
		/// count when the frame object is built.
		/// </summary>
		int[] limitTimes = new int[s_exchange_activities_info.GetDataCount()];
        /// <summary>
        /// Per-row item id and number arrays from the table, plus the created row objects and
        /// per-row item icons. CheckBtn and UpdateInfo index all of them by row.
        /// </summary>
        List<string[]> items = new List<string[]>();
        List<string[]> numbers = new List<string[]>();
        List<GameObject> lines = new List<GameObject>();
        List<List<GameObject>> itemObjs = new List<List<GameObject>>();
        /// <summary>
        /// step1time and step2time count down the slow phase (1 s) and the fast phase (3 s), and
        /// the *old copies restore them in Reset. playTime counts down between highlight moves and
        /// is refilled from playOldTime. step1 and step2 scale how fast playTime drains in each
        /// phase.
        /// </summary>
        float step1time = 1f;
        float step1old = 1f;
        float step2time = 3f;
        float step2old = 3f;
        float playTime = 0.2f;
        float playOldTime = 0.2f;
        float step1 = 1f;
        float step2 = 3f;
		public SweetFrame()
		{

		}

		public static SweetFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<SweetFrame>(GUIFrameID.FrameID_Sweet);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame(GUIFrameID.FrameID_Sweet);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
            App.game.guiMgr.RegisterEvent (EnumTrigger.Sweet_Close, Sweet_Close);
            App.game.guiMgr.RegisterEvent (EnumTrigger.Sweet_Item, Sweet_Item);
            App.game.guiMgr.RegisterEvent (EnumTrigger.Sweet_Treasure, Sweet_Treasure);
            App.game.guiMgr.RegisterEvent (EnumTrigger.Sweet_ShowDrop, Sweet_ShowDrop);
            App.game.guiMgr.RegisterEvent (EnumTrigger.Sweet_ShowReward, Sweet_ShowReward);
            App.game.guiMgr.RegisterEvent (EnumTrigger.Sweet_Ask, Sweet_Ask);
		}

        

        public override void UnRegisteEvents()
		{
			Instance = null;
            App.game.guiMgr.UnRegisterEvent (EnumTrigger.Sweet_Close);
            App.game.guiMgr.UnRegisterEvent (EnumTrigger.Sweet_Item);
            App.game.guiMgr.UnRegisterEvent (EnumTrigger.Sweet_Treasure);
            App.game.guiMgr.UnRegisterEvent (EnumTrigger.Sweet_ShowDrop);
            App.game.guiMgr.UnRegisterEvent (EnumTrigger.Sweet_ShowReward);
            App.game.guiMgr.UnRegisterEvent (EnumTrigger.Sweet_Ask);
		}

		public override void Start()
		{
			base.Start();
            // Empties the shared row lists. CheckBtn and UpdateInfo use list indexes as row
            // numbers, so leftover entries would shift them.
            items.Clear();
            numbers.Clear();
            lines.Clear();
            itemObjs.Clear();
        }
		
		public override void Update()
		{
			base.Update();
            // Runs every frame but does nothing unless isPlay is true.
            Play(dropId, dropNum);
		}

        /// <summary>
        /// Has three phases. During the first second the highlight moves every 0.2 s. During the
        /// next 3 s playTime drains three times faster, so it moves about every 0.067 s. After that
        /// it moves every 0.2 s again, and after each move CheckEffect tests whether it has stopped
        /// on the won drop.
        /// </summary>
        void Play(int id, int num)
        {
            if (isPlay)
            {
                // PlayStepOneTime keeps lowering step1time every frame, so once it reaches zero it
                // stays true until Reset.
                if (!PlayStepOneTime())
                {
                    if (PlayTimeOne())
                    {
                        PlayEffect();
                    }
                }
                else
                {
                    if (!PlayStepTwoTime())
                    {
                        if (PlayTimeTwo())
                        {
                            PlayEffect();
                        }
                    }
                    else
                    {
                        // The target is tested only in this last phase, so the highlight cannot
                        // stop during the fast spin.
                        if (PlayTimeOne())
                        {
                            PlayEffect();
                            if (CheckEffect(id, num))
                            {
                                isPlay = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the info dialog only when no highlight is running.
        /// </summary>
        void Sweet_Ask(string msg)
        {
            if (!isPlay)
            {
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000459), string.Empty, null);
            }
        }

        /// <summary>
        /// ShowDrop tags drop items as "itemId,type", so the first tag part is the item id. The
        /// shown number text must parse as an int equal to num. On a match this raises the reward
        /// event and returns true, so Play clears isPlay.
        /// </summary>
        bool CheckEffect(int id, int num)
        {
            GameObject o = Sweet.instance.dropList[index];
            SweetItem item = o.GetComponent<SweetItem>();
            if (int.Parse(item.itemEvent.Tag.Split(',')[0]) == id && int.Parse(item.itemNum.text) == num)
            {
                App.game.guiMgr.sendEvnet(EnumTrigger.Sweet_ShowReward, string.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Registers the reward frame first so that its Instance exists for Init. Icon and name use
        /// dropType, while the quality lookup uses type 5.
        /// </summary>
        void Sweet_ShowReward(string msg)
        {
            SweetRewardFrame.Register();
            App.game.guiMgr.ShowFrame(GUIFrameID.FrameID_SweetReward);
            SweetRewardFrame.Instance.Init(CommonTools.GetPackageResIconName((int)dropType, dropId), dropNum.ToString(), CommonTools.GetPackageResName((int)dropType, dropId), dropId, CommonTools.GetItemQualityBg(CommonTools.GetPackageQuality(dropId, 5)), (int)dropType);
        }

        /// <summary>
        /// Advances the highlight one entry, wrapping to 0, and moves the effect object onto that
        /// entry's local position. With 5 drops the index goes 3, 4, 0, 1.
        /// </summary>
        void PlayEffect()
        {
            index += 1;
            if (index >= Sweet.instance.dropList.Count)
            {
                index = 0;
            }
            Sweet.instance.effect.transform.localPosition = Sweet.instance.dropList[index].transform.localPosition;
        }

        bool PlayStepOneTime()
        {
            step1time -= Time.deltaTime;
            if (step1time <= 0)
            {
                return true;
            }
            return false;
        }

        bool PlayStepTwoTime()
        {
            step2time -= Time.deltaTime;
            if (step2time <= 0)
            {
                return true;
            }
            return false;
        }

        bool PlayTimeOne()
        {
            // With step1 = 1 and playOldTime = 0.2 this fires about every 0.2 s. Any time left
            // past zero is dropped when playTime is refilled.
            playTime -= (Time.deltaTime * step1);
            if (playTime <= 0)
            {
                playTime = playOldTime;
                return true;
            }
            return false;
        }

        bool PlayTimeTwo()
        {
            // With step2 = 3 this fires about every 0.2 / 3 ≈ 0.067 s.
            playTime -= (Time.deltaTime * step2);
            if (playTime <= 0)
            {
                playTime = playOldTime;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ignored while playing. With a drop list open (currentMenu &gt; 0) it returns to the row
        /// list; otherwise it unregisters and closes the frame.
        /// </summary>
        void Sweet_Close(string msg)
        {
            if (!isPlay)
            {
                if (Sweet.instance.currentMenu > 0)
                {
                    Sweet.instance.SetMenu(0);
                    Sweet.instance.currentMenu = 0;
                }
                else
                {
                    UnRegister();
                    App.game.guiMgr.CloseFrame(GUIFrameID.FrameID_Sweet);
                }
            }
        }        

        /// <summary>
        /// Four parts "row,col,itemId,type" come from Init's row items and anchor the tooltip at
        /// that icon in itemObjs. Two parts "itemId,type" anchor it at the view centre. Any other
        /// length does nothing.
        /// </summary>
        void Sweet_Item(string msg)
        {
            string[] strs = msg.Split(',');
            if (strs.Length == 4)
            {
                ToolTipsMgr.Instance.CreateItemTips(int.Parse(strs[2]), itemObjs[int.Parse(strs[0])][int.Parse(strs[1])].transform.position, int.Parse(strs[3]));
            }
            else if (strs.Length == 2)
            {
                ToolTipsMgr.Instance.CreateItemTips(int.Parse(strs[0]), Sweet.instance.centerTra.position, int.Parse(strs[1]));
            }
        }

        /// <summary>
        /// Ignored while playing. Reset restarts the phase timers and index before the exchange
        /// request for curId is sent.
        /// </summary>
        void Sweet_Treasure(string msg)
        {
            if (!isPlay)
            {
                Reset();
                MsgGift.SendExchangeActivity(curId);
            }
        }

        void Sweet_ShowDrop(string msg)
        {
            // msg is the 1-based exchange id of the clicked row.
            ShowDrop(int.Parse(msg));
            curId = int.Parse(msg);
        }
	
		public void Init(gift.FindExchangeActivityResponse dataMsg)
		{
            JSONObject jsonobj = JSONObject.Parse(MsgActivities.getJasonAryByType(28));
            Debuger.LogError(jsonobj);
            // The begin and end times come from the type-28 activity JSON and are turned into
            // DateTime by CommonTools. The end date is shown without its year.
            long beginTime = (long)jsonobj.GetNumberOrStr("begin_date");
            long endTime = (long)jsonobj.GetNumberOrStr("end_date");
            DateTime bTime = CommonTools.getCurrentDate(beginTime);
            DateTime eTime = CommonTools.getCurrentDate(endTime);
            string time = bTime.Year + "/" + bTime.Month + "/" + bTime.Day + " " + bTime.Hour + ":" + bTime.Minute + ":" + bTime.Second + " ~  " + eTime.Month + "/" + eTime.Day + " " + eTime.Hour + ":" + eTime.Minute + ":" + eTime.Second;
            Sweet.instance.SetLabel(App.game.multiLangMgr.GetText(21000458), time);
            s_exchange_activities_info.s_exchange_activities_info_data data = null;
            string[] items = null;
            string[] numbers = null;
            string[] showItems = null;
            string[] showNums = null;
            List<GameObject> objs = null;

            for (int i = 1; i <= s_exchange_activities_info.GetDataCount(); i++)
			{
                objs = new List<GameObject>();
				GameObject line = Sweet.instance.CreateSweetLine(i.ToString(), false, i != s_exchange_activities_info.GetDataCount());
				line.transform.localPosition = new Vector3(Sweet.instance.copySweetLine.transform.localPosition.x, Sweet.instance.copySweetLine.transform.localPosition.y - (i - 1) * 125f, Sweet.instance.copySweetLine.transform.localPosition.z);
				data = s_exchange_activities_info.GetDataById(i);
                // The config holds one comma-separated limit per row in id order, and row i reads
                // entry i - 1. Server records for this id reduce it, clamped at 0: a limit of 5
                // with a record count of 2 leaves 3, and with a count of 7 leaves 0.
                int limitTimeOne = int.Parse(SysDef.GetConfig("gift_exchange_activity_num_limit").Split(',')[i - 1]);
                limitTimes[i - 1] = limitTimeOne;
                for(int k = 0; k < dataMsg.records.Count; k ++)
                {
                    if(dataMsg.records[k].exchange_id == i)
                    {
                        limitTimes[i - 1] = limitTimeOne - dataMsg.records[k].count;
                        if (limitTimes[i - 1] < 0)
                        {
                            limitTimes[i - 1] = 0;
                        }
                    }
                }
				if(data != null)
				{
					// itemid and number are parallel comma lists. Entry j of one pairs with entry
					// j of the other in CheckBtn.
					items = data.itemid.Split(',');
					numbers = data.number.Split(',');
					showItems = data.showitem.Split(',');
					showNums = data.shownumber.Split(',');
					this.items.Add(items);
					this.numbers.Add(numbers);

					for(int j = 0; j < items.Length; j++)
					{
						GameObject obj = Sweet.instance.CreateSweetItem(CommonTools.GetPackageResIconName(5, int.Parse(items[j])), BagMgr.Instance.GetItemNumById(int.Parse(items[j])).ToString(), items[j], CommonTools.GetItemQualityBg(CommonTools.GetPackageQuality(int.Parse(items[j]), 5)));
						// The tag "row,col,itemId,5" lets Sweet_Item find this icon in itemObjs
						// for the tooltip position.
						obj.GetComponent<SweetItem>().itemEvent.Tag = (i - 1) + "," + j + "," + items[j] + "," + 5;
						obj.transform.parent = line.transform;
						obj.transform.localScale = Vector3.one;
						obj.transform.localPosition = new Vector3(Sweet.instance.copySweetItem.transform.localPosition.x + j * 120f, Sweet.instance.copySweetItem.transform.localPosition.y, Sweet.instance.copySweetItem.transform.localPosition.z);
                        objs.Add(obj);
					}
                    // items, numbers and itemObjs gain an entry only for rows that have table
                    // data.
                    itemObjs.Add(objs);
				}
                SweetLine lineScript = line.GetComponent<SweetLine>();
                // CheckBtn(i - 1) reads the row data appended above to decide whether the button
                // is usable.
                lineScript.SetBtn(CheckBtn(i - 1));
                lines.Add(line);
            }
            // showItems still holds the list of the last row with data, so those rewards are laid
            // out here 75 units apart. Each is tagged "itemId,5" for Sweet_Item's two-part branch.
            for (int i = 0; i < showItems.Length; i++)
            {
                GameObject obj = Sweet.instance.CreateShowReward(CommonTools.GetPackageResIconName(5, int.Parse(showItems[i])), showItems[i], CommonTools.GetItemQualityBg(CommonTools.GetPackageQuality(int.Parse(showItems[i]), 5)));
                obj.GetComponent<SweetItem>().itemEvent.Tag = showItems[i] + "," + 5;
                obj.transform.localPosition = new Vector3(Sweet.instance.copyShowReward.transform.localPosition.x + i * 75, Sweet.instance.copyShowReward.transform.localPosition.y, Sweet.instance.copyShowReward.transform.localPosition.z);
            }
		}

		/// <summary>
		/// Switches to the drop view of an exchange id. The previous drop objects are destroyed at
		/// once and dropList is cleared, so the highlight index only sees the new entries. It then
		/// shows the remaining count, marks the sub-menu open and lays out the drops.
		/// </summary>
		public void ShowDrop(int id)
		{
            Reset();
            for (int j = 0; j < Sweet.instance.dropList.Count; j++)
            {
                GameObject.DestroyImmediate(Sweet.instance.dropList[j]);
            }
            Sweet.instance.dropList.Clear();
            Sweet.instance.SetMenu(id);
            Sweet.instance.btnLabel.text = App.game.multiLangMgr.GetText(21000483, new string[] { limitTimes[id - 1].ToString() });
            Sweet.instance.currentMenu = 1;
            // Only the row's first drop packet id is listed. Its data is split by ';', and each
            // entry is read as "type,itemId,name".
            string[] ids = s_exchange_activities_info.GetDataById(id).dropid.Split(',');
			string[] drops = CommonTools.GetDropPacketData(int.Parse(ids[0])).Split(';');
			for (int i = 0; i < drops.Length; i++)
			{
				int type = int.Parse(drops[i].Split(',')[0]);
                int itemId = int.Parse(drops[i].Split(',')[1]);
                string itemName = drops[i].Split(',')[2];
                GameObject obj = Sweet.instance.CreateDropReward(CommonTools.GetPackageResIconName(type, itemId), itemId.ToString(), itemName, CommonTools.GetItemQualityBg(CommonTools.GetPackageQuality(itemId, 5)));
                obj.GetComponent<SweetItem>().itemEvent.Tag = itemId + "," + type;
                // Drops are placed five per row, 125 units apart. i / 5 is integer division, so
                // entry 7 lands at column 2, row 1.
                int col = i % 5;
                int row = Mathf.CeilToInt(i / 5);
				obj.transform.localPosition = new Vector3(Sweet.instance.copyDropReward.transform.localPosition.x + col * 125, Sweet.instance.copyDropReward.transform.localPosition.y - row * 125, Sweet.instance.copyDropReward.transform.localPosition.z);
                Sweet.instance.dropList.Add(obj);
			}
		}

        /// <summary>
        /// Restores the highlight start and the phase timers; playTime keeps its current value.
        /// </summary>
        void Reset()
        {
            index = 0;
            step1time = step1old;
            step2time = step2old;
        }
        /// <summary>
        /// Returns true only if the bag holds at least the required number of every item in the
        /// row. An item needing 3 with 2 in the bag makes it false.
        /// </summary>
        public bool CheckBtn(int id)
        {
            int itemId = 0;
            int num = 0;
            for (int i = 0; i < items[id].Length; i++)
            {
                itemId = int.Parse(items[id][i]);
                num = int.Parse(numbers[id][i]);
                if (num > BagMgr.Instance.GetItemNumById(itemId))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes every row's button and owned counts, shown as "x" plus the count. Then it
        /// spends one use of exchange id, clamping at 0, and updates the label.
        /// </summary>
        public void UpdateInfo(int id)
        {
            for (int i = 0; i < itemObjs.Count; i++)
            {
                lines[i].GetComponent<SweetLine>().SetBtn(CheckBtn(i));
                for (int j = 0; j < itemObjs[i].Count; j++)
                {
                    itemObjs[i][j].GetComponent<SweetItem>().itemNum.text = "x" + BagMgr.Instance.GetItemNumById(int.Parse(items[i][j])).ToString();
                }
            }
            limitTimes[id - 1] -= 1;
            if (limitTimes[id - 1] < 0)
            {
                limitTimes[id - 1] = 0;
            }
            Sweet.instance.btnLabel.text = App.game.multiLangMgr.GetText(21000483, new string[] { limitTimes[id - 1].ToString() });
        }
	}
}
