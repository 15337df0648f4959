/*
 * Drives the first-recharge gift popup registered under the "NewPackage" frame name. It fills the
 * NewPackage view's labels, reward slots and action button, and turns the view's clicks into
 * payment requests or closing. There are two ways to fill the slots. InitUI reads drop ids from
 * the "rechargeGift" config and must run before UpdateItems, which turns each id into one slot for
 * the player's career. setRewardInfo instead builds slots from activity JSON picked by the static
 * activityID. setButtonValue stores the button state that NewPackage_Rechange later switches on,
 * and every exit closes the frame and then unregisters it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Seed
{
    class NewPackageFrame : GUIFrame
    {
        /// <summary>
        /// Set when the GUI manager registers this frame's events and reset to null when they are
        /// unregistered, so other code can test it to see whether the popup is live.
        /// </summary>
        public static NewPackageFrame Instance;

        /// <summary>
        /// Activity id that setRewardInfo uses to pick the reward JSON. Because it is static, it
        /// must be set before that call and it keeps its value for later openings.
        /// </summary>
        public static int activityID = 0;

        private int curClickItemIndex = -1;
        /// <summary>
        /// Drop-packet ids parsed from config by InitUI, kept in config order; UpdateItems makes at
        /// most one slot per id.
        /// </summary>
        private List<int> list = new List<int>();
        private static Dictionary<string, int> dl = null;

        /// <summary>
        /// Button state stored by setButtonValue and acted on by NewPackage_Rechange, so a click
        /// before setButtonValue runs sees the enum's default value.
        /// </summary>
        gift.ActivityButton buttonType;

        public static void Register()
        {
            // Registers and then shows at once; the frame name must match the one used in
            // UnRegister and in every CloseFrame call.
            App.game.guiMgr.RegisterFrame<NewPackageFrame>("NewPackage");
            App.game.guiMgr.ShowFrame("NewPackage", false);
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("NewPackage", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("NewPackage_ClickBg", NewPackage_ClickBg);
            App.game.guiMgr.RegisterEvent("NewPackage_Close", NewPackage_Close);
            App.game.guiMgr.RegisterEvent("NewPackage_Item", NewPackage_Item);
            App.game.guiMgr.RegisterEvent("NewPackage_Rechange", NewPackage_Rechange);

            // Routes the manager's generic close to the same handler as the close button, so that
            // path also reshows the activity list.
            App.game.guiMgr.RegisterCloseEvent("NewPackage", NewPackage_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("NewPackage_ClickBg");
            App.game.guiMgr.UnRegisterEvent("NewPackage_Close");
            App.game.guiMgr.UnRegisterEvent("NewPackage_Item");
            App.game.guiMgr.UnRegisterEvent("NewPackage_Rechange");

            App.game.guiMgr.UnRegisterCloseEvent("NewPackage");
        }
        //关闭窗口
        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("NewPackage");
            NewPackageFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        // 初始化数据
        public void InitUI()
        {
            // Cleared first so that calling InitUI again does not duplicate ids. The config is a
            // comma-separated id list, for example "3001,3002" gives two entries. A missing config
            // leaves the list empty, and a non-numeric part makes Convert.ToInt32 throw.
            list.Clear();
            string wz = SysDef.GetConfig("rechargeGift");
            if (wz != null)
            {
                string[] wzArray = wz.Split(new char[] { ',' });
                for (int i = 0; i < wzArray.Length; i++)
                {
                    int value = Convert.ToInt32(wzArray[i]);

                    list.Add(value);
                }
            }

            NewPackage.Instance.label.text = App.game.multiLangMgr.GetText(700326);
            NewPackage.Instance.label1.text = App.game.multiLangMgr.GetText(10531);
            NewPackage.Instance.label2.text = App.game.multiLangMgr.GetText(10532);

            //首充礼包查询的状态
            int menuinfoValue = App.game.localUserData.menuMgr.GetMenuInfoNum("rechargeGift");
            // A positive menu count sets the same text that setButtonValue uses for ButtonReceive,
            // and otherwise the text used for ButtonRecharge; buttonType itself is not changed
            // here.
            if (menuinfoValue > 0)
            {
                NewPackage.Instance.buttonlable.text = App.game.multiLangMgr.GetText(10534);
            }
            else
            {
                NewPackage.Instance.buttonlable.text = App.game.multiLangMgr.GetText(10533);
            }
        }
        //更新道具
        public void UpdateItems()
        {
            string packets = string.Empty;
            //添加道具，这里是从配置表读取道具列表
            for (int i = 0; i < list.Count; i++)
            {
                // Ids with no drop row add no slot.
                s_drop_packet_info.s_drop_packet_info_data dropData = s_drop_packet_info.GetDataById(list[i]);
                if (dropData != null)
                {
                    // Careers 1 to 4 each pick their own drop column. A string shorter than three
                    // characters cannot hold three comma-separated fields, so it falls back to the
                    // shared packet column.
                    switch (App.game.localUserData.Career)
                    {
                        case 1: packets = dropData.hzdropout; break;
                        case 2: packets = dropData.hldropout; break;
                        case 4: packets = dropData.kndropout; break;
                        case 3: packets = dropData.tzdropout; break;
                    }
                    if (packets.Length < 3)
                    {
                        packets = dropData.packet;
                    }
                    string[] packetArray = packets.Split(new char[] { ',' });
                    // At least three fields are needed, and the first three are read as type,
                    // item id and count, for example "5,1001,2". Shorter strings add nothing.
                    if (packetArray.Length >= 3)
                    {
                        int type = Convert.ToInt32(packetArray[0]);
                        int itemId = Convert.ToInt32(packetArray[1]);
                        int count = Convert.ToInt32(packetArray[2]);
                        int quality = 0;

                        string value = string.Empty;
                        // Type 2 counts go through NumberFormat for display; every other type
                        // shows the plain number.
                        if (type == 2)
                        {
                            value = CommonTools.NumberFormat(count);
                        }
                        else
                        {
                            value = count.ToString();
                        }
                        string iconRes = CommonTools.GetPackageResIconName(type, itemId);
                        // Type 5 slots take their quality from the item table, always show the
                        // plain count and are skipped when the item row is missing. Other types
                        // pass quality 0.
                        if (type == 5)
                        {
                            s_item_info.s_item_info_data item = s_item_info.GetDataById(itemId);
                            if (item != null)
                            {
                                NewPackage.Instance.AddPackageItem(iconRes, count.ToString(), item.quality, itemId, type);
                            }
                        }
                        else
                        {
                            NewPackage.Instance.AddPackageItem(iconRes, value, quality, itemId, type);
                        }
                    }
                }
            }
        }

        // 获取特效索引
        public int GetEffectIndex(int quality)
        {
            // Maps quality to an effect index: normal and green give 0, blue 4, purple 3, orange
            // 2, yellow 1, and any other value 0. For example, a quality that casts to purple
            // returns 3.
            int index = 0;
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
                    index = 0;
                    break;

                case EquipmentCommon.EquipQuality_E.green:
                    index = 0;
                    break;

                case EquipmentCommon.EquipQuality_E.blue:
                    index = 4;
                    break;

                case EquipmentCommon.EquipQuality_E.purple:
                    index = 3;
                    break;

                case EquipmentCommon.EquipQuality_E.orange:
                    index = 2;
                    break;

                case EquipmentCommon.EquipQuality_E.yellow:
                    index = 1;
                    break;

                default:
                    index = 0;
                    break;
            }

            return index;
        }

        #region 点击事件
        //点击关闭按钮
        void NewPackage_Close(string msg)
        {
            // The close button also reshows the activity list when that frame is live.
            App.game.guiMgr.CloseFrame("NewPackage");
            NewPackageFrame.UnRegister();
            if (ActivityListFrame.Instance != null)
            {
                ActivityListFrame.Instance.showFrame(true);
            }
        }
        void NewPackage_ClickBg(string msg)
        {
            // A background click closes the popup without reshowing the activity list, unlike
            // NewPackage_Close.
            App.game.guiMgr.CloseFrame("NewPackage");
            NewPackageFrame.UnRegister();
        }
        //点击道具
        void NewPackage_Item(string msg)
        {
            // msg is "type,itemId"; for example "5,1001" opens tips for item 1001 of type 5. A
            // type of 0 or below shows nothing, and fewer than two fields or a non-numeric part
            // throws.
            int type = System.Convert.ToInt32(msg.Split(new char[] { ',' })[0]);
            int itemId = int.Parse(msg.Split(new char[] { ',' })[1]);
            if (type > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(type, itemId);
            }
        }
        //点击充值
        void NewPackage_Rechange(string msg)
        {
            // Receive asks for the reward and keeps the popup open. Recharge and Purchase request
            // the recharge list and then close the popup. ButtonReceiveYet and any other state do
            // nothing.
            switch (buttonType)
            {
                case gift.ActivityButton.ButtonReceive:
                    {
                        MsgPayment.GetFirstRechargeReward();
                    }
                    break;
                case gift.ActivityButton.ButtonRecharge:
                    {
                        MsgPayment.RequestFirstRechargeList();
                        this.CloseDialog();
                    }
                    break;
                case gift.ActivityButton.ButtonPurchase:
                    {
                        MsgPayment.RequestFirstRechargeList();
                        this.CloseDialog();
                    }
                    break;
                default:
                    break;
            }
        }

        public void CloseUI()
        {
            App.game.guiMgr.CloseFrame("NewPackage");
            NewPackageFrame.UnRegister();
        }
        #endregion

        public void setButtonValue(gift.ActivityButton type)
        {
            // The state is stored before the label changes, so the next NewPackage_Rechange click
            // acts on it.
            buttonType = type;
            switch (type)
            {
                case gift.ActivityButton.ButtonReceive:
                    NewPackage.Instance.buttonlable.text = App.game.multiLangMgr.GetText(10534);
                    break;
                case gift.ActivityButton.ButtonReceiveYet:
                    NewPackage.Instance.buttonlable.text = App.game.multiLangMgr.GetText(700348);
                    // Only the already-received state greys the button sprite, and no case here
                    // changes the sprite back.
                    NewPackage.Instance.btnSpr.spriteName = "gray_btn";
                    break;
                case gift.ActivityButton.ButtonRecharge:
                    NewPackage.Instance.buttonlable.text = App.game.multiLangMgr.GetText(10533);
                    break;
                default:
                    NewPackage.Instance.buttonlable.text = App.game.multiLangMgr.GetText(10533);
                    break;
            }
        }
        public void setRewardInfo()
        {
            // Expects an object with name, text1, text2 and a packages array. Each package holds a
            // "package" array of string triples (type, id, count), for example ["5","1001","2"].
            string rewardInfo = MsgActivities.getJasonAryByType(17, activityID);

            //把数据解析为Json对象
            Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(rewardInfo);
            string Title = jsonObject.GetString("name");
            string text1 = jsonObject.GetString("text1");
            string text2 = jsonObject.GetString("text2");
            NewPackage.Instance.title.text = Title;
            NewPackage.Instance.label1.text = text1;
            NewPackage.Instance.label2.text = text2;
            if (jsonObject.GetArray("packages").Length > 0)
            {
                Boomlagoon.JSON.JSONArray packageAry = jsonObject.GetArray("packages");
                for (int i = 0; i < packageAry.Length; i++)
                {
                    Boomlagoon.JSON.JSONObject packageJsonObj = Boomlagoon.JSON.JSONObject.Parse(packageAry[i].ToString());

                    Boomlagoon.JSON.JSONArray itemAry = packageJsonObj.GetArray("package");
                    foreach (Boomlagoon.JSON.JSONValue itemValue in itemAry)
                    {
                        Boomlagoon.JSON.JSONArray itemData = Boomlagoon.JSON.JSONArray.Parse(itemValue.ToString());
                        int type = int.Parse(itemData[0].Str);
                        int itemID = int.Parse(itemData[1].Str);
                        int itemCount = int.Parse(itemData[2].Str);

                        string colorBg = CommonTools.GetPackageQualityBg(itemID, type);
                        string iconName = CommonTools.GetPackageResIconName(type, itemID);
                        string itemName = CommonTools.GetPackageResName(type, itemID);
                        int packatetype = 0;

                        // Background names box1_bg to box6_bg map to slot qualities 1 to 6, and
                        // any other name maps to 1.
                        switch (colorBg)
                        {
                            case "box1_bg":
                                packatetype = 1;
                                break;
                            case "box2_bg":
                                packatetype = 2;
                                break;
                            case "box3_bg":
                                packatetype = 3;
                                break;
                            case "box4_bg":
                                packatetype = 4;
                                break;
                            case "box5_bg":
                                packatetype = 5;
                                break;
                            case "box6_bg":
                                packatetype = 6;
                                break;
                            default:
                                packatetype = 1;
                                break;
                        }

                        // Items missing from the item table count as career 0. A slot is added
                        // when the required career is 0 or matches the player's, or when the type
                        // is 17 whatever the career.
                        s_item_info.s_item_info_data itemRow = s_item_info.GetDataById(itemID);
                        int carrerId = itemRow != null ? itemRow.requireCareer : 0;
                        if (carrerId == App.game.localUserData.Career || carrerId == 0 || type == 17)
                        {
                            NewPackage.Instance.AddPackageItem(iconName, itemCount.ToString(), packatetype, itemID, type);
                        }
                    }
                }
            }

            // With three or fewer slots, including none, each slot moves 57 units down from its
            // current position.
            if (NewPackage.Instance.PackageItemlist.Count <= 3)
            {
                for (int i = 0; i < NewPackage.Instance.PackageItemlist.Count; i++)
                {
                    NewPackage.Instance.PackageItemlist[i].transform.localPosition = new Vector3(NewPackage.Instance.PackageItemlist[i].transform.localPosition.x, NewPackage.Instance.PackageItemlist[i].transform.localPosition.y - 57, NewPackage.Instance.PackageItemlist[i].transform.localPosition.z);
                }
            }
        }
    }
}
