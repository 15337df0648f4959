/*
 * Drives the homeland garden screen: the UI event names the frame's widgets raise are bound to
 * handlers, and each handler either sends a request through MsgHomeland and related message
 * classes or changes local state. Replies from the server come back through SetHomeInfo,
 * SetLandInfo, OperateSuccess, HomeLevelUpdate, setChestInfo and setOwnerInfo, which update the
 * landinfolist dictionary and the widgets held by Homeland.Instance. Update runs once per second
 * and advances the growth pictures, the chest countdown, the occupation countdown and the
 * ripen-timer label. Shared state that keys most decisions is homeroleid, the home being viewed,
 * homelevel, SelectSeedID and currentLandId. SetHomeInfo clears and rebuilds landinfolist, so
 * field data applied before it is discarded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class HomelandFrame : GUIFrame
    {
        /// <summary>
        /// Registers this frame type under the name "Homeland", the same name ShowFrame, CloseFrame
        /// and UnRegister use. Homeland_close calls UnRegister after closing the frame.
        /// </summary>
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<HomelandFrame>("Homeland");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Homeland");
        }

        /// <summary>
        /// Set by RegisterEvents and cleared by UnRegisteEvents, so it is null whenever the frame's
        /// events are not bound.
        /// </summary>
        public static HomelandFrame Instance = null;

        /// <summary>
        /// Binds each UI event name to its handler. Every name added here must also be removed in
        /// UnRegisteEvents. The last step hides the friend panel so the screen opens without it.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("Homeland_Op", Homeland_Op);
            App.game.guiMgr.RegisterEvent("Homeland_tip", Homeland_tip);
            App.game.guiMgr.RegisterEvent("Homeland_land", Homeland_land);
            App.game.guiMgr.RegisterEvent("Homeland_showfriend", Homeland_showfriend);
            App.game.guiMgr.RegisterEvent("Homeland_search", Homeland_search);
            App.game.guiMgr.RegisterEvent("Homeland_closefriend", Homeland_closefriend);
            App.game.guiMgr.RegisterEvent("Homeland_tag", Homeland_tag);
            App.game.guiMgr.RegisterEvent("Homeland_refresh", Homeland_refresh);
            App.game.guiMgr.RegisterEvent("Homeland_player", Homeland_player);
            App.game.guiMgr.RegisterEvent("Homeland_myhome", Homeland_myhome);
            App.game.guiMgr.RegisterEvent("Homeland_bag", Homeland_bag);
            App.game.guiMgr.RegisterEvent("Homeland_close", Homeland_close);
            App.game.guiMgr.RegisterEvent("Homeland_shop", Homeland_shop);
            App.game.guiMgr.RegisterEvent("Homeland_tree", Homeland_tree);
            App.game.guiMgr.RegisterEvent("Homeland_cancel", Homeland_cancel);
            // The frame's own close path goes to the same handler as the close button, so either
            // way the seed selection is cleared and the frame is unregistered.
            App.game.guiMgr.RegisterCloseEvent("Homeland", Homeland_close);
            App.game.guiMgr.RegisterEvent("Homeland_guard", Homeland_guard);
            App.game.guiMgr.RegisterEvent("Homeland_save", Homeland_save);
            App.game.guiMgr.RegisterEvent("Homeland_occupation", Homeland_occupation);
            App.game.guiMgr.RegisterEvent("Homeland_chest", Homeland_chest);
            App.game.guiMgr.RegisterEvent("Homeland_molest", Homeland_molest);
            App.game.guiMgr.RegisterEvent("Homeland_owner", Homeland_owner);
            App.game.guiMgr.RegisterEvent("Homeland_SeedBuy", Homeland_SeedBuy);
            App.game.guiMgr.RegisterEvent("Homeland_SeedClose", Homeland_SeedClose);
            Homeland.Instance.CloseFriend();
        }

        /// <summary>
        /// Clears Instance and then removes each name bound in RegisterEvents, including the close
        /// event.
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("Homeland_Op");
            App.game.guiMgr.UnRegisterEvent("Homeland_tip");
            App.game.guiMgr.UnRegisterEvent("Homeland_land");
            App.game.guiMgr.UnRegisterEvent("Homeland_showfriend");
            App.game.guiMgr.UnRegisterEvent("Homeland_search");
            App.game.guiMgr.UnRegisterEvent("Homeland_closefriend");
            App.game.guiMgr.UnRegisterEvent("Homeland_tag");
            App.game.guiMgr.UnRegisterEvent("Homeland_refresh");
            App.game.guiMgr.UnRegisterEvent("Homeland_player");
            App.game.guiMgr.UnRegisterEvent("Homeland_myhome");
            App.game.guiMgr.UnRegisterEvent("Homeland_bag");
            App.game.guiMgr.UnRegisterEvent("Homeland_close");
            App.game.guiMgr.UnRegisterEvent("Homeland_shop");
            App.game.guiMgr.UnRegisterEvent("Homeland_tree");
            App.game.guiMgr.UnRegisterEvent("Homeland_cancel");
            App.game.guiMgr.UnRegisterCloseEvent("Homeland");
            App.game.guiMgr.UnRegisterEvent("Homeland_guard");
            App.game.guiMgr.UnRegisterEvent("Homeland_save");
            App.game.guiMgr.UnRegisterEvent("Homeland_occupation");
            App.game.guiMgr.UnRegisterEvent("Homeland_chest");
            App.game.guiMgr.UnRegisterEvent("Homeland_molest");
            App.game.guiMgr.UnRegisterEvent("Homeland_owner");
            App.game.guiMgr.UnRegisterEvent("Homeland_SeedBuy");
            App.game.guiMgr.UnRegisterEvent("Homeland_SeedClose");
        }

        /// <summary>
        /// Sizes the scroll view's clip region from the top-left anchor and keeps the clip centre.
        /// Width is minus twice the anchor's x and height is twice its y, so an anchor at (-640,
        /// 360) gives 1280 by 720. Update reapplies the same sizing every second.
        /// </summary>
        public override void Start()
        {
            base.Start();
            UIPanel _uipanel_ = Homeland.Instance.scrollview.GetComponent<UIPanel>();

            Vector4 o = _uipanel_.clipRange;
            float w = Homeland.Instance.AncorLefTop.transform.localPosition.x * -2;
            
            float h = Homeland.Instance.AncorLefTop.transform.localPosition.y * 2;

            Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange = new Vector4(o.x, o.y, w, h);
      
        }

        /// <summary>
        /// Seed the player picked from the bag for planting, or -1 when none is picked. SetSeedID
        /// sets it, Homeland_land plants with it, and ClearAllSelectStatus resets it.
        /// </summary>
        private int SelectSeedID = -1;
        /// <summary>
        /// Every pass past the throttle refreshes growing fields, the clip range, the chest
        /// counter, the occupation countdown and the open ripen panel's timer.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // DateTime ticks are 100 ns, so 10,000,000 ticks throttle the body to at most once per
            // second.
            if (DateTime.Now.Ticks - lastupdatetime < 10000000)
            {
                return;
            }

            lastupdatetime = DateTime.Now.Ticks;

            // Only seeded fields that are still growing are refreshed, so their stage picture
            // advances. The key already exists, so SetLandInfo adds nothing to the dictionary
            // during this loop, and it keeps the seed data because hasSeed is true.
            foreach (int fieldid in landinfolist.Keys)
            {
                landinfo _landinfo = landinfolist[fieldid];
                if (_landinfo.hasSeed() && !_landinfo.isMature())
                {
                    
                    SetLandInfo(fieldid, _landinfo.status, _landinfo.seedid, _landinfo.seedat);
                }

            }

            Vector4 o = Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange;
            float w = Homeland.Instance.AncorLefTop.transform.localPosition.x * -2;
            float h = Homeland.Instance.AncorLefTop.transform.localPosition.y * 2;

            Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange = new Vector4(o.x, o.y, w, h);

            // The counter advances once per pass, which makes it a count of seconds. The clamp
            // runs after setChestInfo, and setChestTime shows a negative remainder as 0.
            alreadySeconds++;
            setChestInfo(alreadySeconds, maxSeconds);
            if (alreadySeconds >= maxSeconds)
            {
                alreadySeconds = maxSeconds;
            }

            // The countdown runs while the value is 0 or more. When it drops to -1,
            // setOccupyRemainTime clears the owner and the home state. setOwnerInfo then stores 0
            // again, so once the count runs out the reset repeats on every later pass.
            if (occupyRemainTime >= 0)
            {
                occupyRemainTime--;
                setOccupyRemainTime(occupyRemainTime);
            }

            // currentLandId is 0 or more only while the ripen purchase panel is open for that
            // field. It is set in Homeland_land and reset by Homeland_SeedClose.
            if (currentLandId >= 0)
            {
                Homeland.Instance.seedTimeLabel.text = App.game.multiLangMgr.GetText(8000386, CommonTools.FormatTime(landinfolist[currentLandId].DistanceNextStateTime()).ToString());
            }
        }

        /// <summary>
        /// Role id of the home on screen. isMyHome compares it with the local user, and
        /// OperateSuccess drops replies whose role id differs from it.
        /// </summary>
        public long homeroleid = 0;
        /// <summary>
        /// Read only by SetHomeInfo to tell whether a different home has been entered.
        /// </summary>
        long lastroleid = 0;
        /// <summary>
        /// Role id of the current occupier, taken from setOwnerInfo. It is 0 after the occupation
        /// countdown resets it.
        /// </summary>
        public long ownerroleid = 0;
        /// <summary>
        /// Chest progress counters. setChestInfo stores both counters, and Update advances
        /// alreadySeconds.
        /// </summary>
        int alreadySeconds = 0;
        int maxSeconds = 0;
        /// <summary>
        /// Seconds left in the occupation, counted down in Update.
        /// </summary>
        int occupyRemainTime = 0;
        public double lastupdatetime = 0;
        public string homeName = String.Empty;
        /// <summary>
        /// Per-field state keyed by field id, running from 0 to the unlock_land of the current home
        /// level minus 1.
        /// </summary>
        public Dictionary<int, landinfo> landinfolist = new Dictionary<int, landinfo>();

        public bool isMyHome()
        {
            return App.game.localUserData.UserID == homeroleid;
        }

        /// <summary>
        /// Called with a seed item id. It stops when the item has no table row, none is left in the
        /// bag, the id has no seed row, or the home level is below the seed's need_home_level. In
        /// the last case a tip is shown first; for example, level 2 with a seed needing 3 shows tip
        /// 700149. If the checks pass, every empty field is marked with the seed icon. SelectSeedID
        /// is set only when at least one empty field exists, and the bag closes only in that case.
        /// </summary>
        public void SetSeedID(int seedid)
        {
            s_item_info.s_item_info_data _iteminfo = s_item_info.GetDataById(seedid);
            if (_iteminfo == null)
            {
                return;
            }

            if (BagMgr.Instance.GetItemNumById(seedid) <= 0)
            {
                return;
            }

            s_home_seed_info.s_home_seed_info_data _data = s_home_seed_info.GetDataById(seedid);
            if (_data == null)
            {
                return;
            }

            if (_data.need_home_level > homelevel)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700149));
                return;
            }

            bool haveempty = false;
            foreach (int fieldid in landinfolist.Keys)
            {
                landinfo _landinfo = landinfolist[fieldid];
                if (!_landinfo.hasSeed())
                {
                    SelectSeedID = seedid;
                    SetLandSelectStatus(fieldid);
                    haveempty = true;
                }
            }

            if (!haveempty)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("homeland_no_land"));
            }
            else
            {
                BagFrame.Instance.Bag_Close("");
            }
        }

        public void ClearFriendList()
        {
            Homeland.Instance.ClearFriendList();
        }

        /// <summary>
        /// Home level 0 is shown as text 5096 instead of "Lv.0". Any positive status counts as
        /// online.
        /// </summary>
        public void AddFriend(long role_id, string nickname, int level, int homelevel, int status, int carrer)
        {
            string strhomelevel = null;
            if (homelevel == 0)
            {
                strhomelevel = App.game.multiLangMgr.GetText(5096);
            }
            else
            {
                strhomelevel = "Lv." + homelevel.ToString();
            }

#region 好友列表的图像显示
            bool isonline = status > 0;
                Debuger.LogError("friend: " + status + "  " + isonline);
                Homeland.Instance.AddItem(role_id, nickname, level, strhomelevel, CommonTools.GetHeadIcon(carrer), isonline);
            #endregion
        }

        /// <summary>
        /// Uses this class's own portrait mapping rather than CommonTools.GetHeadIcon.
        /// </summary>
        public void AddEnemy(int carrer)
        {
            Homeland.Instance.addIcon(GetHeadIcon(carrer));
        }

        /// <summary>
        /// Maps careers 1 to 4 to homeland portraits, with 1 and 2 crossed and 3 and 4 crossed. Any
        /// other value gives an empty string.
        /// </summary>
        public string GetHeadIcon(int career)
        {
            string headicon = string.Empty;
            if (career == 1)
            {
                headicon = "character_2_homeland";
            }
            else if (career == 2)
            {
                headicon = "character_1_homeland";
              
            }
            else if (career == 4)
            {
                headicon = "character_3_homeland";
             
            }
            else if (career == 3)
            {
                headicon = "character_4_homeland";
           
            }

            return headicon;
        }

        public void clearEnemy()
        {
            Homeland.Instance.clearIcon();
        }

        /// <summary>
        /// msg carries a field id. Non-numeric ids and fields not in landinfolist are ignored. The
        /// request carries the operation chosen by getOPType with -1 as the seed argument. The
        /// field is then set to NORMAL locally without waiting for a reply, and its seed data is
        /// kept.
        /// </summary>
        void Homeland_Op(string msg)
        {
            Debuger.LogError(" Homeland_Op " + msg);
            ClearAllSelectStatus();

            int fieldid = 0;
            if (!int.TryParse(msg,out fieldid) || (!landinfolist.ContainsKey(fieldid)))
            {
                return;
            }

            var _landinfo = landinfolist[fieldid];
            MsgHomeland.RequestOperate(homeroleid, fieldid, (int)_landinfo.getOPType(), -1);
            SetLandInfo(fieldid, LandStatus.NORMAL, _landinfo.seedid, _landinfo.seedat);
            
        }

        /// <summary>
        /// The price is read back from the panel's label, so non-numeric label text makes int.Parse
        /// throw. A price equal to the blue plus red diamond total is still accepted. Operation 4
        /// on currentLandId is sent, and OperateSuccess later backdates that field's planting time.
        /// Any higher price opens the recharge prompt instead.
        /// </summary>
        void Homeland_SeedBuy(string msg)
        {

            if (!(int.Parse(Homeland.Instance.seedBuyPriceLabel.text) > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red))
            {
                MsgHomeland.RequestOperate(homeroleid, currentLandId, 4, -1);
            }
            else
            {
                CommonBuyFrame.ShowTips(App.game.multiLangMgr.GetText(21000263), App.game.multiLangMgr.GetText(21000268), "recharge");
                return;
            }
        }

        /// <summary>
        /// Resetting currentLandId stops Update from writing the ripen timer label.
        /// </summary>
        void Homeland_SeedClose(string msg)
        {
            Homeland.Instance.CloseSeedBuyPanel();
            currentLandId = -1;
        }

        void Homeland_tree(string msg)
        {
            ClearAllSelectStatus();
            MsgGodTree.SendTreePage(homeroleid);
        }

        /// <summary>
        /// The seed shop opens only in the player's own home.
        /// </summary>
        void Homeland_shop(string msg)
        {
            Debuger.Log(" Homeland_shop " + msg);
            ClearAllSelectStatus();
            if (!isMyHome())
            {
                return;
            }

            MsgShop.SendFindShopLab(MsgShop.ShopType.HOME_SEED, MsgShop.ShopTagType.homeland);
        }

        void Homeland_cancel(string msg)
        {
            Debuger.Log(" Homeland_cancel " + msg);
            ClearAllSelectStatus();
        }

        /// <summary>
        /// Shared by the close button and the frame close event: the selection is cleared before
        /// the frame closes and unregisters.
        /// </summary>
        void Homeland_close(string msg)
        {
            ClearAllSelectStatus();
            App.game.guiMgr.CloseFrame("Homeland");
            UnRegister();
        }

        /// <summary>
        /// In the player's own home this requests friend list type 1, the same request as friend
        /// tab 1. Elsewhere it loads the player's own home page.
        /// </summary>
        void Homeland_myhome(string msg)
        {
            Debuger.Log(" Homeland_myhome " + msg);
            ClearAllSelectStatus();
            if (isMyHome())
            {
                MsgHomeland.RequestFriendList(1, String.Empty);
                
            }
            else
            {
                MsgHomeland.RequestHomePage(App.game.localUserData.UserID);
            }
        }

        /// <summary>
        /// Opens the bag showing only homeland seed items, and only in the player's own home.
        /// </summary>
        void Homeland_bag(string msg)
        {
            ClearAllSelectStatus();
            if (!isMyHome())
            {
                return;
            }
            BagFrame.Register();
            App.game.guiMgr.ShowFrame("Bag");
            BagFrame.Instance.ShowItemByBigType((int)BaseItemData.kind.HOMELAND_SEED);
        }

        void Homeland_tip(string msg)
        {
            ClearAllSelectStatus();
            MsgHomeland.RequestHomeRecordLog(homeroleid);
        }

        /// <summary>
        /// Steps run in order: parse the field id, check the lock (own home only), ignore unknown
        /// fields, then branch on whether the field is seeded. Empty fields skip
        /// ClearAllSelectStatus, so a picked seed survives long enough to be planted. A mature
        /// field, or any field in another home, does nothing here beyond clearing the selection;
        /// harvesting goes through Homeland_Op.
        /// </summary>
        void Homeland_land(string msg)
        {
            int fieldid = 0;
            if (!int.TryParse(msg,out fieldid))
            {
                return;
            }

            if (!isLandUnLock(fieldid) && isMyHome())
            {
                ClearAllSelectStatus();
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000387, getUnLockLevel(fieldid).ToString()));
                return;
            }

            if (!landinfolist.ContainsKey(fieldid))
            {
                return;
            }

            var _landinfo = landinfolist[fieldid];
            if (_landinfo.hasSeed())
            {
                ClearAllSelectStatus();
                if (!_landinfo.isMature() && isMyHome())
                {
                    // Remembered so Homeland_SeedBuy knows which field to ripen and Update can
                    // tick this panel's timer.
                    currentLandId = fieldid;
                    String costnum = SysDef.GetConfig("seed_harvest_cost");
                    String[] nums = costnum.Split(',');
                    // The cost config is a comma list indexed per 30 minutes of growth left, using
                    // integer division. With "10,20,30", 4200 s left gives 4200/60=70 and 70/30=2,
                    // so the price is "30". 6000 s gives index 3, which is clamped to the last
                    // entry, also "30".
                    int index =Mathf.FloorToInt((_landinfo.DistanceNextStateTime() / 60 / 30));
                    if (index >= nums.Length)
                        index = nums.Length - 1;
                    Homeland.Instance.OpenSeedBuypanel(App.game.multiLangMgr.GetText(8000386, CommonTools.FormatTime(_landinfo.DistanceNextStateTime()).ToString()),nums[index]);
                }
            }
            else
            {
                // An empty field in the player's own home opens the bag when no seed is picked.
                // With a seed picked, it sends a SEED request carrying that seed id.
                if(isMyHome())
                {
                    if (SelectSeedID <= 0)
                    {
                        Homeland_bag("");
                    }
                    else
                    {
                        MsgHomeland.RequestOperate(homeroleid, fieldid,(int) OPType.SEED, SelectSeedID);
                    }
                }
            }
        }

        /// <summary>
        /// Resets to tab group 0 with the search box hidden, then loads friend list type 1.
        /// </summary>
        void Homeland_showfriend(string msg)
        {
            ClearAllSelectStatus();
            Homeland.Instance.SetSearchPanelActive(false);
            Homeland.Instance.setTagGroup(0);

            Homeland.Instance.ShowFriend();
            MsgHomeland.RequestFriendList(1, String.Empty);

        }

        /// <summary>
        /// msg must be numeric or int.Parse throws. Tabs 1 to 4 request the friend list of the same
        /// number, and any other number does nothing. Only tab 4 shows the search panel. Tab 2
        /// needs a guild id above 0; without one it shows a tip and empties the list instead.
        /// </summary>
        void Homeland_tag(string msg)
        {
            ClearAllSelectStatus();
            int type = int.Parse(msg);
            switch (type)
            {
                case 1:
                    {
                        Homeland.Instance.SetSearchPanelActive(false);
                        MsgHomeland.RequestFriendList(1, String.Empty);
                 
                    }
                    break;
                case 2:
                    {
                        Homeland.Instance.SetSearchPanelActive(false);

                        if (App.game.localUserData.MyGuildId <= 0)
                        {
                            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000117));
                            ClearFriendList();

                            return;
                        }
                        else
                        {
                            Homeland.Instance.SetSearchPanelActive(false);

                            MsgHomeland.RequestFriendList(2, String.Empty);
                        }

                    }
                    break;
                case 3:
                    {
                        Homeland.Instance.SetSearchPanelActive(false);
                        MsgHomeland.RequestFriendList(3, String.Empty);
                    }
                    break;
                case 4:
                    {
                        Homeland.Instance.SetSearchPanelActive(true);
                        MsgHomeland.RequestFriendList(4, String.Empty);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends the same request as tab 4.
        /// </summary>
        void Homeland_refresh(string msg)
        {
            ClearAllSelectStatus();
            Debuger.Log(" Homeland_refresh " + msg);
            MsgHomeland.RequestFriendList(4, String.Empty);
        }

        /// <summary>
        /// Sends list type 5 with the typed text, then empties the input box.
        /// </summary>
        void Homeland_search(string msg)
        {
            ClearAllSelectStatus();
            Debuger.Log(" Homeland_search " + Homeland.Instance.input.value);
            MsgHomeland.RequestFriendList(5, Homeland.Instance.input.value);
            Homeland.Instance.clearInputValue();
        }

        void Homeland_closefriend(string msg)
        {
            ClearAllSelectStatus();
            Homeland.Instance.CloseFriend();
        }

        /// <summary>
        /// msg must parse as a 64-bit role id or Int64.Parse throws.
        /// </summary>
        void Homeland_player(string msg)
        {
            ClearAllSelectStatus();
            MsgHomeland.RequestHomePage(Int64.Parse(msg));
        }
        /// <summary>
        /// Set false by the guard entry and true by the save and occupation entries, before the
        /// occupation enter request is sent.
        /// </summary>
        public bool isOccupy = false;
        /// <summary>
        /// Opens the guard frame and sends the occupation enter request for the home on screen.
        /// </summary>
        void Homeland_guard(string msg)
        {
            ClearAllSelectStatus();
            isOccupy = false;
            HomelandGuardFrame.Register();
            App.game.guiMgr.ShowFrame("HomelandGuard");
            MsgHomeland.HomelandOccupationEnter(homeroleid);
        }

        /// <summary>
        /// Blocked with tip 8900311 when the local user is the current occupier. Otherwise it opens
        /// the occupation frame with state false for the home on screen.
        /// </summary>
        void Homeland_save(string msg)
        {
            ClearAllSelectStatus();
            if (App.game.localUserData.UserID == ownerroleid)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8900311));
                return;
            }
            isOccupy = true;
            HomelandOccupationFrame.Register();
            App.game.guiMgr.ShowFrame("HomelandOccupation");
            MsgHomeland.HomelandOccupationEnter(homeroleid);
            HomelandOccupationFrame.Instance.setOccupationState(false);
            HomelandOccupationFrame.Instance.setOccupationID((int)homeroleid);
        }
        /// <summary>
        /// Written only by SetHomeState while the player's own home is shown, so in other homes it
        /// holds the last own-home value.
        /// </summary>
        bool beOccupied = false;
        /// <summary>
        /// Blocked when the local user is the occupier (tip 8900312) or when beOccupied is set (tip
        /// 10000115). Otherwise it opens the occupation frame with state true.
        /// </summary>
        void Homeland_occupation(string msg)
        {
            ClearAllSelectStatus();
            if (App.game.localUserData.UserID == ownerroleid)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8900312));
                return;
            }
            if (beOccupied)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000115));
                return;
            }
            isOccupy = true;
            HomelandOccupationFrame.Register();
            App.game.guiMgr.ShowFrame("HomelandOccupation");
            MsgHomeland.HomelandOccupationEnter(homeroleid);
            HomelandOccupationFrame.Instance.setOccupationState(true);
            HomelandOccupationFrame.Instance.setOccupationID((int)homeroleid);
        }

        /// <summary>
        /// Own home only. Before the counter reaches its maximum, the time left is shown as a tip.
        /// Once full, the receive request is sent and the local progress restarts from 0 at once.
        /// </summary>
        void Homeland_chest(string msg)
        {
            ClearAllSelectStatus();
            if (!isMyHome())
            {
                return;
            }
            else
            {
                if (alreadySeconds < maxSeconds)
                {
                    string str = CommonTools.FormatTime(maxSeconds - alreadySeconds);
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000060, str));
                }
                else
                {
                    MsgHomeland.HomelandChestReceive();
                    setChestInfo(0, maxSeconds);
                }
            }
        }

        /// <summary>
        /// Sends its request only in the player's own home.
        /// </summary>
        public void Homeland_molest(string msg)
        {
            ClearAllSelectStatus();

            if (!isMyHome())
            {
                return;
            }
            MsgHomeland.HomelandMolestEnter();
        }
        void Homeland_owner(string msg)
        {
            ClearAllSelectStatus();
            MsgHomeland.RequestHomePage(Int64.Parse(msg));
        }

        /// <summary>
        /// Field ids 0 to unlock_land-1 of the current level are unlocked; for example, unlock_land
        /// 6 unlocks ids 0 to 5. A level with no table row unlocks nothing.
        /// </summary>
        bool isLandUnLock(int landid)
        {
            var _data = s_home_level_info.GetDataById(homelevel);
            if (_data == null)
            {
                return false;
            }

            if (landid < 0 || landid >= _data.unlock_land)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A state of 0 or less means no fight and any positive state means a fight. Only the
        /// player's own home also records the result in beOccupied.
        /// </summary>
        void SetHomeState(int state)
        {
            Debuger.LogError("home state: " + state);
            if (state <= 0)
            {
                if (isMyHome())
                {
                    beOccupied = false;
                    Homeland.Instance.SetMyHomeFightActive(false);
                }
                else
                {
                    Homeland.Instance.SetOtherHomeFightActive(false);
                }
            }
            else
            {
                if (isMyHome())
                {
                    beOccupied = true;
                    Homeland.Instance.SetMyHomeFightActive(true);
                }
                else
                {
                    Homeland.Instance.SetOtherHomeFightActive(true);
                }
            }
        }

        /// <summary>
        /// homeroleid and homelevel are set first because isMyHome and the level lookups below
        /// depend on them. The shop, field and chest colliders are enabled only in the player's own
        /// home, so visitors cannot tap them. The fields are then rebuilt from the level's
        /// unlock_land.
        /// </summary>
        public void SetHomeInfo(long role_id, string nickname, int career, int home_level, int exp, int status)
        {
            landinfolist.Clear();

            homeroleid = role_id;
            homelevel = home_level;

            Homeland.Instance.SetUserHead(CommonTools.GetHeadIcon(career));
            Homeland.Instance.SetUserLevel(homelevel);
            Homeland.Instance.SetUserName(nickname);
            homeName = nickname;

            if (!isMyHome())
            {
                Homeland.Instance.ButtonShop.GetComponent<BoxCollider>().enabled = false;
                foreach (var itor in Homeland.Instance.landlist.Values)
                {
                    itor.GetComponent<BoxCollider>().enabled = false;
                }
                Homeland.Instance.chestEffect.transform.parent.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                Homeland.Instance.ButtonShop.GetComponent<BoxCollider>().enabled = true;
                foreach (var itor in Homeland.Instance.landlist.Values)
                {
                    itor.GetComponent<BoxCollider>().enabled = true;
                }
                Homeland.Instance.chestEffect.transform.parent.GetComponent<BoxCollider>().enabled = true;
            }
            // On the first call lastroleid is 0, so it takes the new id and no tip appears. After
            // that, a tip appears only when entering someone else's home that differs from the
            // last one; for example, own home A then B shows it, and B again does not.
            if (lastroleid == 0) lastroleid = role_id;
            if (!isMyHome() && homeroleid != lastroleid)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000406, nickname));
            }
            lastroleid = homeroleid;
            Homeland.Instance.SetUserExp(exp, s_home_level_info.GetDataById(homelevel).level_up_exp);
            

            var _data = s_home_level_info.GetDataById(homelevel);

            if (_data == null)
            {
                return;
            }
            // Unlocked fields get fresh empty NORMAL entries with cleared pictures. The second
            // loop continues with the same i up to a fixed 16 slots and draws them as locked.
            int i = 0;
            for (; i < _data.unlock_land; i++)
            {
                landinfo _landinfo = new landinfo();
                _landinfo.status = LandStatus.NORMAL;
                _landinfo.seedat = 0;
                _landinfo.seedid = 0;
                _landinfo.homeroleid = homeroleid;
                landinfolist.Add(i, _landinfo);

                Homeland.Instance.SetLandPic(i, String.Empty);
                Homeland.Instance.SetOpPic(i, String.Empty);
                Homeland.Instance.SetVegetationPic(i, String.Empty);
            }
            for (; i < 16; i++)
            {
                Homeland.Instance.SetLandPic(i, "garden_filed_locked");
                Homeland.Instance.SetOpPic(i, String.Empty);
                Homeland.Instance.SetVegetationPic(i, String.Empty);
            }


            Homeland.Instance.SetBagActive(isMyHome());
            Homeland.Instance.SetMyHomeActive(!isMyHome());
            SetHomeState(status);
        }

        /// <summary>
        /// Adds an entry if the field is missing. The status is always overwritten, but the seed id
        /// and planting time are written only when the field has no valid seed, so a seeded field
        /// keeps its seed. To clear a seed, seedid must first be made invalid, as OperateSuccess
        /// does for GAIN. Both field pictures are redrawn from the stored state.
        /// </summary>
        public void SetLandInfo(int field_id, LandStatus status, int seed_id = -1, int seed_at = -1)
        {
            if (!landinfolist.ContainsKey(field_id))
            {
                landinfolist.Add(field_id, new landinfo());
            }

            landinfo _landinfo = landinfolist[field_id];

            _landinfo.status = status ; //本地数据
            if (!_landinfo.hasSeed())
            {
                _landinfo.seedat = seed_at;//种子的种植时间
                _landinfo.seedid = seed_id;//种子对应的靠id
            }
            _landinfo.homeroleid = homeroleid;

            Homeland.Instance.SetVegetationPic(field_id, _landinfo.GetSeedIcon());//这是对应id 果地的图片
            Homeland.Instance.SetOpPic(field_id, _landinfo.GetOpIcon());//这是果地的状态图片
        }

        /// <summary>
        /// The ripen panel always closes, and replies for a home other than the one on screen are
        /// ignored. A locked field id is only logged and the reply is still applied.
        /// </summary>
        public void OperateSuccess(long role_id, int landid, int optype, int var)
        {
            Homeland.Instance.CloseSeedBuyPanel();
            if (role_id != homeroleid)
            {
                return;
            }

            if (!isLandUnLock(landid))
            {
                Debuger.LogError(" Operate Failed for error landid " +  landid.ToString());
            }

            Debuger.LogError("optype is " + optype.ToString());
            // Planting clears the selection marker on that field and stamps the current time.
            // UpdateAllSelectSeedStatus then clears the other markers if the bag has run out of
            // that seed.
            if (optype == (int)OPType.SEED)
            {
                Debuger.LogError("optype is seed ? " + optype.ToString());
                ClearLandSelectStatus(landid);
                SetLandInfo(landid, LandStatus.NORMAL, var, CommonTools.getCurrentTime());
                UpdateAllSelectSeedStatus();
            }
            else
            {
                // Setting seedid to -1 makes hasSeed false, so the SetLandInfo call below writes
                // -1 into the seed and time and empties the field.
                if (optype == (int)OPType.GAIN && landinfolist.ContainsKey(landid))
                {
                    landinfolist[landid].seedid = -1;
                }

                // Operation 4 is the paid ripen. Moving seedat back by grow_time plus harvest_time
                // makes isMature true at once; with 600 and 300 and a current time of T, seedat
                // becomes T-900. The seed is kept because hasSeed stays true.
                if(optype == 4 && landinfolist.ContainsKey(landid))
                {
                    s_home_seed_info.s_home_seed_info_data _data = s_home_seed_info.GetDataById(landinfolist[landid].seedid);
                    landinfolist[landid].seedat = CommonTools.getCurrentTime() - _data.grow_time-_data.harvest_time;
                }
                Debuger.LogError("optype is not seed ? " + optype.ToString());
                SetLandInfo(landid, LandStatus.NORMAL, -1, -1);
            }
        }

        /// <summary>
        /// Removes the selection highlight and seed marker from one field.
        /// </summary>
        public void ClearLandSelectStatus(int landid)
        {
            Homeland.Instance.SetLandPic(landid, String.Empty);
            Homeland.Instance.SetSeedPic(landid, String.Empty);
        }

        /// <summary>
        /// Highlights a field and shows SelectSeedID's item icon on it.
        /// </summary>
        public void SetLandSelectStatus(int landid)
        {
            Homeland.Instance.SetLandPic(landid, "garden_filed_choosed");
            Homeland.Instance.SetSeedPic(landid, s_item_info.GetDataById(SelectSeedID).icon);
        }

        /// <summary>
        /// Sets the id to -1 and relies on UpdateAllSelectSeedStatus, which removes the markers
        /// when the id has no item row or none of it is left in the bag.
        /// </summary>
        public void ClearAllSelectStatus()
        {
            SelectSeedID = -1;
            UpdateAllSelectSeedStatus();
        }

        /// <summary>
        /// Markers stay while the picked seed is valid and still in the bag, so several empty
        /// fields can be planted in a row. Otherwise the markers are cleared from empty fields only
        /// and the selection is dropped.
        /// </summary>
        void UpdateAllSelectSeedStatus()
        {
            if (s_item_info.GetDataById(SelectSeedID) == null || BagMgr.Instance.GetItemNumById(SelectSeedID) <= 0)
            {
                foreach (int fieldid in landinfolist.Keys)
                {
                    landinfo _landinfo = landinfolist[fieldid];
                    if (!_landinfo.hasSeed())
                    {
                        ClearLandSelectStatus(fieldid);
                    }
                }
                SelectSeedID = -1;
            }
        }

        int homelevel = 0;
        /// <summary>
        /// Own home only. Fields between the old and new unlock_land become new empty entries; for
        /// example, old 4 and new 6 add fields 4 and 5. homelevel is updated after the loop because
        /// the loop needs the old value. If the old level has no row, the method returns and
        /// homelevel is not updated.
        /// </summary>
        public void HomeLevelUpdate(int home_level, int exp)
        {
            if (!isMyHome())
            {
                return;
            }

            var _data = s_home_level_info.GetDataById(home_level);
            if (_data == null)
            {
                return;
            }

            Homeland.Instance.SetUserExp(exp, s_home_level_info.GetDataById(home_level).level_up_exp);

            var oldhomelevel = s_home_level_info.GetDataById(homelevel);
            if (oldhomelevel == null)
            {
                return;
            }

            for (int i = oldhomelevel.unlock_land; i < _data.unlock_land; i++)
            {
                landinfo _landinfo = new landinfo();
                _landinfo.status = LandStatus.NORMAL;
                _landinfo.seedat = 0;
                _landinfo.seedid = 0;
                _landinfo.homeroleid = homeroleid;

                landinfolist.Add(i, _landinfo);

                Homeland.Instance.SetLandPic(i, String.Empty);
            }
            homelevel = home_level;
            Homeland.Instance.SetUserLevel(homelevel);
        }
        
        /// <summary>
        /// Returns the id of the first row, among those with id above 0 and in the order the query
        /// returns them, whose unlock_land exceeds the field id, or 100 if none does. For example,
        /// rows (1, 4) and (2, 6) give level 2 for field 5.
        /// </summary>
        public int getUnLockLevel(int landid)
        {
            var dataList = s_home_level_info.GetDataByQuery(new string[] { "id" }, new string[] { ">" }, new string[] { "0" });
            for (int i = 0, iMax = dataList.Count; i < iMax; i++)
            {
                s_home_level_info.s_home_level_info_data data = dataList[i];
                if (landid < data.unlock_land)
                {
                    return data.id;
                }
            }
            return 100;
        }

        /// <summary>
        /// Field whose ripen panel is open, or -1.
        /// </summary>
        private int currentLandId = -1;

        /// <summary>
        /// Stores both counters and shows the fill ratio rounded to three decimals through a
        /// format-and-parse round trip; 100 of 300 gives 0.333. ToString and float.Parse both use
        /// the current culture here.
        /// </summary>
        public void setChestInfo(int alreadyTime, int maxTime)
        {
            alreadySeconds = alreadyTime;
            float time = (float)alreadyTime / (float)maxTime;
            time = float.Parse(time.ToString("f3"));
            maxSeconds = maxTime;
            int remaintime = maxTime - alreadyTime;
            setChestTime(remaintime);
            Homeland.Instance.SetChestSlider(time);
        }

        /// <summary>
        /// A remainder of 0 or less is shown as 0 and turns on the ready effect.
        /// </summary>
        void setChestTime(int time)
        {
            if (time <= 0)
            {
                time = 0;
                Homeland.Instance.SetChestEffectActive(true);
            }
            else
            {
                Homeland.Instance.SetChestEffectActive(false);
            }
            string timestr = CommonTools.FormatTime(time);
            Homeland.Instance.SetChestTime(timestr);
        }

        /// <summary>
        /// Records the occupier and restarts the occupation countdown from time, then updates the
        /// owner widgets.
        /// </summary>
        public void setOwnerInfo(long roleID, string name, int level, int carrer, int time)
        {
            string headicon = CommonTools.GetHeadIcon(carrer);
            ownerroleid = roleID;
            occupyRemainTime = time;
            string timeStr = CommonTools.FormatTime(time);
            Debuger.LogError("ownerInfo: " + name + "   " + timeStr);
            Homeland.Instance.setOwner(roleID, name, level, headicon, timeStr);
        }

        /// <summary>
        /// A negative time clears the owner and sets the home state back to no fight.
        /// </summary>
        void setOccupyRemainTime(int time)
        {
            if (time < 0)
            {
                setOwnerInfo(0, String.Empty, 0, 0, 0);
                SetHomeState(0);
            }
            else
            {
                string timeStr = CommonTools.FormatTime(time);
                Homeland.Instance.occupyRemainTime.text = timeStr;
            }
            
        }

        private const int SEED_TAB_INDEX = 0;
        /// <summary>
        /// Per-field care status. Each NEED_ value gets its own icon in GetOpIcon.
        /// </summary>
        public enum LandStatus
        {
            NORMAL = 0,
            NEED_WORM = 1,
            NEED_WATER = 2,
            NEED_GRASS = 3,
        }

        /// <summary>
        /// WORM, WATER and GRASS share the value 3, so all care actions send the same request code.
        /// </summary>
        public enum OPType
        {
            EMPTY = 0,
            SEED = 1,
            GAIN = 2,
            WORM = 3,
            WATER = 3,
            GRASS = 3,
        }

        /// <summary>
        /// Client-side state of one field. seedat uses the same time units as
        /// CommonTools.getCurrentTime and the seed table's grow_time and harvest_time.
        /// </summary>
        public class landinfo
        {
            public long homeroleid;
            public int seedid;
            public int seedat;
            public LandStatus status;

            /// <summary>
            /// -1 in both seed fields marks a field with no planting.
            /// </summary>
            public landinfo()
            {
                seedid = -1;
                seedat = -1; 
                status = LandStatus.NORMAL;
            }

            /// <summary>
            /// An unknown seed is never mature. A seed becomes mature once the time since planting
            /// reaches grow_time plus harvest_time; for example, with 600 and 300 and seedat 1000,
            /// it is mature from time 1900.
            /// </summary>
            public bool isMature()
            {
                var _data = s_home_seed_info.GetDataById(seedid);
                if (_data == null)
                {
                    Debuger.Log(" error seed_id " + seedid.ToString());
                    return false;
                }

                long atTime = CommonTools.getCurrentTime() - seedat;
                if (atTime >= _data.grow_time + _data.harvest_time)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// GAIN is chosen only for a mature field in the viewer's own home. Otherwise every
            /// NEED_ status maps to WATER, which is code 3, and NORMAL maps to SEED, so a visitor
            /// at a mature normal field gets SEED.
            /// </summary>
            public OPType getOPType()
            {
                if (isMature())
                {
                    if (App.game.localUserData.UserID == homeroleid)
                    {
                        return OPType.GAIN;
                    }
                }

                switch(status)
                {
                    case LandStatus.NEED_GRASS: return OPType.WATER;
                    case LandStatus.NEED_WATER: return OPType.WATER;
                    case LandStatus.NEED_WORM: return OPType.WATER;
                    case LandStatus.NORMAL: return OPType.SEED;
                    default: return OPType.EMPTY;
                }
            }

            /// <summary>
            /// The harvest icon appears only for the home's owner on a mature field. Otherwise the
            /// status decides the icon, and NORMAL gives an empty string.
            /// </summary>
            public string GetOpIcon()
            {
                if (App.game.localUserData.UserID == homeroleid)
                {
                    if (isMature())
                    {
                        return "garden_get_icon";
                    }
                }

                if(status == LandStatus.NEED_WATER)
                {
                    return "garden_water_icon";
                }
                if (status == LandStatus.NEED_WORM)
                {
                    return "garden_maomaochong_icon";
                }
                if (status == LandStatus.NEED_GRASS)
                {
                    return "garden_grass_icon";
                }

                return String.Empty;
            }

            /// <summary>
            /// A field counts as seeded exactly when its seed id has a row in the seed table, so -1
            /// or any unknown id means empty.
            /// </summary>
            public bool hasSeed()
            {
                return s_home_seed_info.GetDataById(seedid) != null;
            }

            /// <summary>
            /// Picks one of three stage pictures by elapsed time. With grow_time 600 and
            /// harvest_time 300, an elapsed 200 gives state1, 700 gives state2 and 950 gives
            /// state3.
            /// </summary>
            public string GetSeedIcon()
            {
                var _data = s_home_seed_info.GetDataById(seedid);
                if (_data == null)
                {
                    Debuger.Log("GetIcon error seed_id " + seedid.ToString());
                    return String.Empty;
                }
                long atTime = CommonTools.getCurrentTime() - seedat;
                if (atTime < _data.grow_time) //在生长期间
                {
                    return _data.state1;
                }

                if (atTime < _data.grow_time + _data.harvest_time) // 二阶段 ，成长期间
                {
                    return _data.state2;
                }

                return _data.state3; // 第三阶段
            }

            /// <summary>
            /// Same stage rule as GetSeedIcon, computed with int instead of long.
            /// </summary>
            public string CurrentStateName()
            {
                var _data = s_home_seed_info.GetDataById(seedid);
                if (_data == null)
                {
                    Debuger.Log("GetIcon error seed_id " + seedid.ToString());
                    return String.Empty;
                }

                int atTime = CommonTools.getCurrentTime() - seedat;
                if (atTime < _data.grow_time)
                {
                    return _data.state1;
                }

                if (atTime < _data.grow_time + _data.harvest_time)
                {
                    return _data.state2;
                }

                return _data.state3;
            }

            /// <summary>
            /// Returns the time left until the field becomes mature, not until the second stage,
            /// and 0 once mature or for an unknown seed. With 600 and 300 and 700 elapsed, it
            /// returns 200.
            /// </summary>
            public int DistanceNextStateTime()
            {
                var _data = s_home_seed_info.GetDataById(seedid);
                if (_data == null)
                {
                    Debuger.Log("GetIcon error seed_id " + seedid.ToString());
                    return 0;
                }

                int atTime = CommonTools.getCurrentTime() - seedat;
                if (atTime < _data.grow_time + _data.harvest_time)
                {
                    return (_data.grow_time + _data.harvest_time - atTime);
                }
                return 0;
            }
        }
    }
}
