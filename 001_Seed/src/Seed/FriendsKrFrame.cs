using System;

namespace Seed
{
    class FriendsKrFrame : GUIFrame
    {
        /// <summary>
        /// Static so that other code can ask whether the popup menu is open without holding a
        /// frame; only SetType and FriendMenu_ClickBg change it here.
        /// </summary>
        public static bool hasOpenMenu = false;//是否有菜单打开

        public static FriendsKrFrame Instance;

        private int menuType;
        private long menuRoleID;

        /// <summary>
        /// Keeps the id of the last refused request so that code outside this handler can match it
        /// against the server's answer.
        /// </summary>
        public long RefuseId;

        public FriendsKrFrame()
        {
        }
        public static void Register(bool open = false)
        {
            App.game.guiMgr.RegisterFrame<FriendsKrFrame>("FriendsKr");
            if(open)
            {
                App.game.guiMgr.ShowFrame("FriendsKr", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("FriendsKr");
        }


        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("FriendsKr_Close", this.FriendsKr_Close);
            App.game.guiMgr.RegisterEvent("FriendsKr_Tag", this.FriendsKr_Tag);

            App.game.guiMgr.RegisterEvent("FriendsKr_GameFriend", this.FriendsKr_GameFriend);
            App.game.guiMgr.RegisterEvent("FriendsKr_GameFHead", this.FriendsKr_GameFHead);
            App.game.guiMgr.RegisterEvent("FriendsKr_GameFPass", this.FriendsKr_GameFPass);
            App.game.guiMgr.RegisterEvent("FriendsKr_GameFRefuse", this.FriendsKr_GameFRefuse);
            App.game.guiMgr.RegisterEvent("FriendsKr_GameFAdd", this.FriendsKr_GameFAdd);
            App.game.guiMgr.RegisterEvent("FriendsKr_GameFSearch", this.FriendsKr_GameFSearch);


            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFAdd", this.FriendsKr_KakaoFAdd);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFGive", this.FriendsKr_KakaoFGive);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFGet", this.FriendsKr_KakaoFGet);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFGetAll", this.FriendsKr_KakaoFGetAll);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFGiveAll", this.FriendsKr_KakaoFGiveAll);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFApply", this.FriendsKr_KakaoFApply);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoApplyReward", this.FriendsKr_KakaoApplyReward);

            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFApplyCancel", this.FriendsKr_KakaoFApplyCancel);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFApplyClose", this.FriendsKr_KakaoFApplyClose);
            App.game.guiMgr.RegisterEvent("FriendsKr_KakaoFApplyConfirm", this.FriendsKr_KakaoFApplyConfirm);

            // These handlers use the same event names as FriendMenuFrame, so only one of the two
            // frames should have them registered at a time.
            App.game.guiMgr.RegisterEvent("FriendMenu_ClickBg", this.FriendMenu_ClickBg);
            App.game.guiMgr.RegisterEvent("FriendMenu_Friend", this.FriendMenu_Friend);
            App.game.guiMgr.RegisterEvent("FriendMenu_Info", this.FriendMenu_Info);

            App.game.guiMgr.RegisterCloseEvent("FriendsKr", this.FriendsKr_Close);
            App.game.timeMgr.RegisterTimePausedEvent(this.TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("FriendsKr_Close");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_Tag");

            App.game.guiMgr.UnRegisterEvent("FriendsKr_GameFriend");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_GameFHead");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_GameFPass");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_GameFRefuse");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_GameFAdd");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_GameFSearch");

            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFAdd");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFGive");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFGet");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFGetAll");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFGiveAll");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFApply");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoApplyReward");

            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFApplyCancel");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFApplyClose");
            App.game.guiMgr.UnRegisterEvent("FriendsKr_KakaoFApplyConfirm");

            App.game.guiMgr.UnRegisterEvent("FriendMenu_ClickBg");
            App.game.guiMgr.UnRegisterEvent("FriendMenu_Friend");
            App.game.guiMgr.UnRegisterEvent("FriendMenu_Info");

            App.game.guiMgr.UnRegisterCloseEvent("FriendsKr");
            App.game.timeMgr.UnRegisterTimePausedEvent(this.TimePausedEvent);
            // The manager is torn down with the frame's events, so FriendsKrMgr.Instance must not
            // be used after the frame is unregistered.
            FriendsKrMgr.DestoryFriendsKrMgr();
        }

        public override void Start()
        {
            base.Start();

            // Opens on tag 0 each time the frame starts.
            FriendsKrMgr.Instance.SelectTag(0);
        }

        public override void Update()
        {
            base.Update();

            // Runs every frame so the gift cooldown display stays current while the dialog is
            // open.
            FriendsKrMgr.Instance.UpdateGiveGiftCountdownTime();
        }

        public void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("FriendsKr");      
            UnRegister();
        }

        /// <summary>
        /// 根据类型设置界面
        /// </summary>
        /// <param name="type">1好友申请，2好友列表</param>
        /// <param name="playerid">玩家id</param>
        /// <param name="pos">坐标</param>
        public void SetType(int type, long playerid, UnityEngine.GameObject pos)
        {
            menuType = type;
            menuRoleID = playerid;
            if (type == 1)
            {
                FriendsKr.Instance.bg1.spriteName = "btn_04";
                FriendsKr.Instance.label1.text = App.game.multiLangMgr.GetText(700519);
            }
            else if (type == 2)
            {
                FriendsKr.Instance.bg1.spriteName = "btn_03";
                FriendsKr.Instance.label1.text = App.game.multiLangMgr.GetText(700521);
            }
            FriendsKr.Instance.SetPos(pos);
            // Set after positioning, so the flag means a menu is showing for menuRoleID.
            hasOpenMenu = true;
        }


        private void FriendMenu_Friend(string msg)
        {
            if (menuType == 1)
            {
                FriendsKrMgr.Instance.SendAddFriend(menuRoleID);
            }
            else if (menuType == 2)
            {
                MsgFriends.SendDeleteFriend(menuRoleID);
            }
            // This closes "FriendMenu" but unregisters "FriendsKr", so the whole friends dialog is
            // dropped after the action.
            App.game.guiMgr.CloseFrame("FriendMenu");
            UnRegister();
        }

        private void FriendMenu_Info(string msg)
        {
            if (PrivateChatFrame.Instance == null)
            {
                ChatFrame.ShowPrivateChat(menuRoleID);
            }
            App.game.guiMgr.CloseFrame("FriendMenu");
            UnRegister();
        }

        private void FriendMenu_ClickBg(string msg)
        {
            // Only the popup is hidden and the flag cleared; the dialog stays registered.
            FriendsKr.Instance.CloseMenu();
            hasOpenMenu = false;
        }




        #region 事件

        

        private void FriendsKr_Close(string msg)
        {
            // Before closing, the friend hint on the main menu is set from whether any friend
            // requests are left untreated, so it still shows once this dialog is gone.
            if (FriendsKrMgr.Instance.hadUntreatedFriend())
                App.game.localUserData.menuMgr.SpecialMenuHint("friend", true);
            else
                App.game.localUserData.menuMgr.SpecialMenuHint("friend", false);
            CloseDialog();
        }

        private void FriendsKr_Tag(string msg)
        {
            // msg is the tag index carried by the button; Int32.Parse throws on a value that is
            // not a number.
            int index = Int32.Parse(msg);
            FriendsKrMgr.Instance.SelectTag(index);
        }


        //---游戏好友----
        private void FriendsKr_GameFHead(string msg)
        {
            // msg carries the role id as decimal text; Int64.Parse throws if it is empty or not a
            // number.
            long roleId = Int64.Parse(msg);
            FriendsKrMgr.Instance.ClickGameFriendHead(roleId);
        }

        private void FriendsKr_GameFriend(string msg)
        {
            long roleId = Int64.Parse(msg);
            ChatFrame.ShowPrivateChat(roleId);
        }

        private void FriendsKr_GameFPass(string msg)
        {
            long roleId = Int64.Parse(msg);
            // Accepting a request sends the same add-friend message as adding a player directly.
            MsgFriends.SendAddFriend(roleId);
        }

        //拒绝添加好友
        private void FriendsKr_GameFRefuse(string msg)
        {
            long roleId = Int64.Parse(msg);
            RefuseId = roleId;
            MsgFriends.SendRefuseFriend(roleId);
        }

        //添加游戏好友
        private void FriendsKr_GameFAdd(string msg)
        {
            long roleId = Int64.Parse(msg);
            MsgFriends.SendAddFriend(roleId);
        }

        //搜索好友
        private void FriendsKr_GameFSearch(string msg)
        {
            string traster = FriendsKr.Instance.SearchIpt.value;
            // The typed text is filtered first, and the legal-name check runs on the filtered
            // result, not on the raw input.
            string text = CommonTools.TextFilter(traster);
            if (!CommonTools.NameIsLegal(text))
            {
                // On an illegal name the box is cleared and a tip shown, and no search is sent.
                FriendsKr.Instance.SearchIpt.value = string.Empty;
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400361));
                return;
            }
            FriendsKrMgr.Instance.SearchPlayer(text);
            // Cleared after the search is sent, so the query is not kept in the box.
            FriendsKr.Instance.SearchIpt.value = string.Empty;
        }

        //-------------------------


        //---Kakao好友-------------

        //把好友转换成游戏好友
        private void  FriendsKr_KakaoFAdd(string msg)
        {
            long roleId = Int64.Parse(msg);
            MsgFriends.SendAddFriend(roleId);
        }


        private void FriendsKr_KakaoFGive(string msg)
        {
            // Unlike the game-friend handlers, msg is passed through as the messenger id string
            // without parsing.
            FriendsKrMgr.Instance.GiveGiftByKakaoId(msg);

        }

        private void FriendsKr_KakaoFGet(string msg)
        {
            FriendsKrMgr.Instance.GetGiftByKakaoId(msg);
        }

        private void  FriendsKr_KakaoFGetAll(string msg)
        {
            FriendsKrMgr.Instance.GetAllGift();
        }

        private void  FriendsKr_KakaoFGiveAll(string msg)
        {
            FriendsKrMgr.Instance.GiveAllGift();
        }

        private void FriendsKr_KakaoFApply(string msg)
        {
            FriendsKrMgr.Instance.ApplyKakaoFriendToGame(msg);
            
        }

        private void FriendsKr_KakaoApplyReward(string msg)
        {
            // The reward id is parsed as an int; a non-numeric tag throws.
            int id = Int32.Parse(msg);

            FriendsKrMgr.Instance.GetApplyKakaoReward(id);
        }

        private void FriendsKr_KakaoFApplyCancel(string msg)
        {
            // Cancel and close both hide the apply tip in the same way; only confirm sends the
            // request.
            FriendsKr.Instance.ShowApplyTip(false, string.Empty, string.Empty);
        }

        private void FriendsKr_KakaoFApplyClose(string msg)
        {
            FriendsKr.Instance.ShowApplyTip(false, string.Empty, string.Empty);
        }

        private void FriendsKr_KakaoFApplyConfirm(string msg)
        {
            FriendsKrMgr.Instance.ApplyKakaoFriendToGameConfirm();
        }
        //----------------------
        #endregion

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // The paused span is turned into seconds so the manager can move its countdowns on by
            // the time the game was suspended.
            FriendsKrMgr.Instance.TimePausedEvent(TimeMgr.TransTimeSpanToSeconds(pausedTime));
        }
    }
}
