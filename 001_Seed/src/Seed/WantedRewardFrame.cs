/*
 * Shows a table of reward packets by rank through the view object WantedReward.Instance, with this
 * frame holding only callbacks. SetUI first calls InitUI to move a header label and shift the
 * layout. It then fills group 0 with the packet of the first table row matched against the local
 * user's WantedRank, and groups 1 onward with the rows returned for the bound 10. Each packet
 * string is split into at most five item slots, and every filled slot's button tag carries
 * "id,type" so that WantedReward_Item can parse it and open item tips. Background clicks and the
 * close event both call UnRegister.
 */
using System;
using System.Collections.Generic;
using Seed;
using UnityEngine;

namespace Seed
{
    class WantedRewardFrame : GUIFrame
    {
        /// <summary>
        /// frame Instance 只用做回调处理，
        /// 不用作数据处理
        /// </summary>
        public static WantedRewardFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            // With isShow true the frame is also shown right after it is registered.
            App.game.guiMgr.RegisterFrame<WantedRewardFrame>("WantedReward");
            if (isShow == true)
                App.game.guiMgr.ShowFrame("WantedReward", false);
        }
        public static void UnRegister()
        {
            App.game.guiMgr.CloseFrame("WantedReward");
            App.game.guiMgr.UnRegisterFrame("WantedReward", false);
        }
        public override void RegisterEvents()
        {
            // Instance is set here and cleared in UnRegisteEvents, so it is only valid while the
            // events are registered.
            Instance = this;
            App.game.guiMgr.RegisterEvent("WantedReward_ClickBg", WantedReward_ClickBg);
            App.game.guiMgr.RegisterEvent("WantedReward_Close", WantedReward_Close);
            App.game.guiMgr.RegisterEvent("WantedReward_Item", WantedReward_Item);
            // The manager's close event for "WantedReward" goes to the same handler as the close
            // button.
            App.game.guiMgr.RegisterCloseEvent("WantedReward", WantedReward_Close);
        }



        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WantedReward_ClickBg");
            App.game.guiMgr.UnRegisterEvent("WantedReward_Close");
            App.game.guiMgr.UnRegisterEvent("WantedReward_Item");
            App.game.guiMgr.UnRegisterCloseEvent("WantedReward");
        }
        public override void Start()
        {
            base.Start();

        }
        public override void Update()
        {

        }

        /// <summary>
        /// InitUI measures label1's height dy after setting its text, grows the panel controller's
        /// bottom by dy, and moves OffsetTrans down by dy + 50. For example, a 30-pixel label
        /// lowers OffsetTrans by 80 before the label is moved under RewardTrans.
        /// </summary>
        public void InitUI()
        {
            WantedReward.Instance.label1.text = App.game.multiLangMgr.GetText(700576, null);
            int dy = WantedReward.Instance.label1.height;
            Vector3 originPosition = WantedReward.Instance.OffsetTrans.localPosition;
            WantedReward.Instance.uiPanelController.bottom += dy;
            WantedReward.Instance.OffsetTrans.localPosition = new Vector3(originPosition.x, originPosition.y - dy - 50, originPosition.z);
            WantedReward.Instance.label1.gameObject.transform.parent = WantedReward.Instance.RewardTrans;
        }
        public void SetUI()
        {


            // InitUI runs first so the layout shift is applied before the groups are filled.
            InitUI();
            /// 取第一行数据
            List<s_wanted_reward_info.s_wanted_reward_info_data> datas = s_wanted_reward_info.GetDataByQuery(new string[] { "rank_range_min", "rank_range_max" }, new string[] { "<=", ">=" },
                                                                                                                    new string[] { App.game.localUserData.WantedRank.ToString(),
                                                                                                                                    App.game.localUserData.WantedRank.ToString()});
            // The query compares the local WantedRank with rank_range_min using "<=" and with
            // rank_range_max using ">=". Only the first returned row is used, and an empty result
            // leaves group 0 as it was.
            if (datas.Count > 0)
            {
                s_wanted_reward_info.s_wanted_reward_info_data firstData = datas[0];
                s_drop_packet_info.s_drop_packet_info_data dropdata = s_drop_packet_info.GetDataById(firstData.drop_packet);
                WantedRewardGroup group = WantedReward.Instance.GetItemByIndex(0);
                if (group != null && dropdata != null)
                {
                    group.title.text = App.game.multiLangMgr.GetText(700577, null);
                    group.ranklabel.gameObject.SetActive(false);
                    // A packet holds entries separated by ';', and each entry's fields are
                    // separated by ','. The first three fields are read as type, id and count.
                    string[] iteminfo = dropdata.packet.Split(';');

                    // Exactly five slots are visited, so group.items must hold at least five
                    // elements. Slots beyond the packet's entries are hidden.
                    for (int j = 0; j < 5; j++)
                    {
                        WantedRewardItem item = group.items[j];
                        if (j < iteminfo.Length)
                        {
                            string[] itemgroup = iteminfo[j].Split(',');
                            // An entry needs at least four fields to be used. A shorter entry
                            // leaves its slot unchanged and still active.
                            if (itemgroup.Length > 3)
                            {
                                if (item != null)
                                {
                                    // Convert.ToInt32 throws on a field that is not an integer,
                                    // which stops the rest of SetUI.
                                    int itemtype = Convert.ToInt32(itemgroup[0]);
                                    int itemId = Convert.ToInt32(itemgroup[1]);
                                    int itemnum = Convert.ToInt32(itemgroup[2]);
                                    string strNumber = String.Empty;
                                    // Type 2 counts go through CommonTools.NumberFormat, and every
                                    // other type shows the raw integer.
                                    if (itemtype == 2)
                                    {
                                        strNumber = CommonTools.NumberFormat(itemnum);
                                    }
                                    else
                                    {
                                        strNumber = itemnum.ToString();
                                    }

                                    string itemname = CommonTools.GetPackageResIconName(itemtype, itemId);
                                    item.icon.SetTexture(itemname);
                                    // The tag is written as "id,type", which is the order
                                    // WantedReward_Item splits and parses.
                                    item.buttonEvent.Tag = itemId.ToString() + "," + itemtype.ToString();
                                    item.numbLab.text = strNumber;
                                }
                            }
                        }
                        else
                        {
                            if (item != null)
                            {
                                item.gameObject.SetActive(false);
                            }
                        }
                    }

                }
            }
            // The second query passes maxValue 10 to both range columns, each with "<=". The
            // returned rows fill groups 1, 2 and onward in the order returned.
            int maxValue = 10;
            List<s_wanted_reward_info.s_wanted_reward_info_data> datasTemp = s_wanted_reward_info.GetDataByQuery(new string[] { "rank_range_min", "rank_range_max" }, new string[] { "<=", "<=" },
                                                                                                    new string[] { maxValue.ToString(),
                                                                                                                                    maxValue.ToString()});
            for (int i = 0; i < datasTemp.Count; i++)
            {
                s_drop_packet_info.s_drop_packet_info_data dropdata = s_drop_packet_info.GetDataById(datasTemp[i].drop_packet);
                // Row i goes to group i + 1 because group 0 already holds the player's own packet.
                // A null group or a missing drop packet skips that row.
                WantedRewardGroup group = WantedReward.Instance.GetItemByIndex(i + 1);
                if (group != null && dropdata != null)
                {
                    // Only group 1 keeps its title, and groups 2 to 10 hide it. Each of these
                    // groups gets its own rank label text, and a row beyond 10 changes no text but
                    // still fills its items.
                    switch (i + 1)
                    {
                        case 1:
                            {
                                group.title.text = App.game.multiLangMgr.GetText(700578, null);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700579, null);
                            }
                            break;
                        case 2:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700580, null);
                            }
                            break;
                        case 3:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700581, null);
                            }
                            break;
                        case 4:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700582, null);
                            }
                            break;
                        case 5:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700583, null);
                            }
                            break;
                        case 6:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700584, null);
                            }
                            break;
                        case 7:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700585, null);
                            }
                            break;
                        case 8:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700586, null);
                            }
                            break;
                        case 9:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700587, null);
                            }
                            break;
                        case 10:
                            {
                                group.title.gameObject.SetActive(false);
                                group.ranklabel.text = App.game.multiLangMgr.GetText(700588, null);
                            }
                            break;
                    }
                    // The slots are filled by the same rules as group 0: at most five entries, at
                    // least four fields each, and unused slots hidden.
                    string[] iteminfo = dropdata.packet.Split(';');

                    for (int j = 0; j < 5; j++)
                    {
                        WantedRewardItem item = group.items[j];
                        if (j < iteminfo.Length)
                        {
                            string[] itemgroup = iteminfo[j].Split(',');
                            if (itemgroup.Length > 3)
                            {
                                if (item != null)
                                {
                                    int itemtype = Convert.ToInt32(itemgroup[0]);
                                    int itemId = Convert.ToInt32(itemgroup[1]);
                                    int itemnum = Convert.ToInt32(itemgroup[2]);
                                    string strNumber = String.Empty;
                                    if (itemtype == 2)
                                    {
                                        strNumber = CommonTools.NumberFormat(itemnum);
                                    }
                                    else
                                    {
                                        strNumber = itemnum.ToString();
                                    }
                                    string itemname = CommonTools.GetPackageResIconName(itemtype, itemId);
                                    item.icon.SetTexture(itemname);
                                    item.numbLab.text = strNumber;
                                    item.buttonEvent.Tag = itemId.ToString() + "," + itemtype.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (item != null)
                            {
                                item.gameObject.SetActive(false);
                            }
                        }
                    }

                }
            }
        }
        void WantedReward_ClickBg(string msg)
        {
            // A background click closes and unregisters the frame, the same as the close handler.
            UnRegister();
        }
        void WantedReward_Item(string msg)
        {
            // msg is a slot tag "id,type", such as "1001,2". int.Parse throws on a malformed tag,
            // and an id of 0 or less opens no tips.
            int itemId = int.Parse(msg.Split(',')[0]);
            int itemType = int.Parse(msg.Split(',')[1]);
            if (itemId > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(itemId, itemType);
            }
        }
        void WantedReward_Close(string msg)
        {
            UnRegister();
        }
    }
}
