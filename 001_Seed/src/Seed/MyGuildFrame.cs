/*
 * Drives the guild window by mapping named UI events to handlers that forward work to the
 * MyGuildMgr manager, the MsgMyGuild request sender, or view singletons such as MyGuild,
 * MyGuildRank and MyGuildActivity. RegisterEvents wires every handler and publishes the static
 * Instance; UnRegisteEvents removes the same names, clears Instance and destroys the manager, so
 * the frame and the manager share one lifetime. Most handlers parse their string argument as an
 * integer index, so a non-numeric argument makes int.Parse throw. Two pieces of state steer the
 * flow: the closeButtonType field decides whether closing leaves the window or returns to the
 * building tab, and the static guildRemainTimes drives the red hint markers and the menu badge
 * count. The tab code writes help tags into MyGuild.Instance.tipEvent.Tag, and these match the
 * keys ShowTips understands.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Seed
{
    class MyGuildFrame : GUIFrame
    {
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while this
        /// frame's events are registered.
        /// </summary>
        public static MyGuildFrame Instance;

        /// <summary>
        /// Static, so the value outlives any single frame instance. Start shows the red hints only
        /// when it is above zero, and every close pushes it to the "guild" menu entry as a count;
        /// the default of 0 hides the hints.
        /// </summary>
        public static int guildRemainTimes = 0;
        #region  GUIFrame
        /// <summary>
        /// "MyGuild" is the frame key that CloseFrame, RegisterCloseEvent and UnRegisterCloseEvent
        /// in this class also rely on, so all of them must use the same string.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<MyGuildFrame>("MyGuild");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MyGuild");
        }

        /// <summary>
        /// Each event name must match the string the UI raises, and each name needs a matching
        /// UnRegisterEvent in UnRegisteEvents, or the handler stays bound to a discarded frame.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("MyGuild_Close", MyGuild_Close);
            // The same handler serves both the explicit close event and the manager's generic
            // close event, so both routes apply the same close-button behaviour.
            App.game.guiMgr.RegisterCloseEvent("MyGuild", MyGuild_Close);

            #region 公会Start

            App.game.guiMgr.RegisterEvent("MyGuild_Tag", MyGuild_Tag);

            #endregion 公会End

            #region 公会管理

            App.game.guiMgr.RegisterEvent("MyGuild_SendManifesto", MyGuild_SendManifesto);

            App.game.guiMgr.RegisterEvent("MyGuild_SendAnnouncement", MyGuild_SendAnnouncement);

            App.game.guiMgr.RegisterEvent("MyGuild_MemberTag", MyGuild_MemberTag);

            App.game.guiMgr.RegisterEvent("MyGuild_ApplyTag", MyGuild_ApplyTag);

            App.game.guiMgr.RegisterEvent("MyGuild_Exit", MyGuild_Exit);

            App.game.guiMgr.RegisterEvent("MyGuild_MemberPlayer", MyGuild_MemberPlayer);

            App.game.guiMgr.RegisterEvent("MyGuild_Pass", MyGuild_Pass);

            App.game.guiMgr.RegisterEvent("MyGuild_Refuse", MyGuild_Refuse);

            App.game.guiMgr.RegisterEvent("MyGuild_ExitCancel", MyGuild_ExitCancel);

            App.game.guiMgr.RegisterEvent("MyGuild_ExitConfirm", MyGuild_ExitConfirm);

            App.game.guiMgr.RegisterEvent("MyGuild_RemoveCancel", MyGuild_RemoveCancel);

            App.game.guiMgr.RegisterEvent("MyGuild_RemoveConfirm", MyGuild_RemoveConfirm);

            App.game.guiMgr.RegisterEvent("MyGuild_Remove", MyGuild_Remove);

            App.game.guiMgr.RegisterEvent("MyGuild_ChangeStatusConfirm", MyGuild_ChangeStatusConfirm);

            App.game.guiMgr.RegisterEvent("MyGuild_ChangeStatusUp", MyGuild_ChangeStatusUp);

            App.game.guiMgr.RegisterEvent("MyGuild_ChangeStatusDown", MyGuild_ChangeStatusDown);

            App.game.guiMgr.RegisterEvent("MyGuild_ClosePlayer", MyGuild_ClosePlayer);

            App.game.guiMgr.RegisterEvent("MyGuild_Friend", MyGuild_Friend);

            App.game.guiMgr.RegisterEvent("MyGuild_Chat", MyGuild_Chat);

            App.game.guiMgr.RegisterEvent("MyGuild_Maintenance", MyGuild_Maintenance);

            App.game.guiMgr.RegisterEvent("MyGuild_Contribution", MyGuild_Contribution);

            #endregion 公会管理End

            #region 排行

            App.game.guiMgr.RegisterEvent("MyGuild_RankTag", MyGuild_RankTag);

            App.game.guiMgr.RegisterEvent("MyGuild_BaseRankMoveToBottom", MyGuild_BaseRankMoveToBottom);

            #endregion 排行End


            #region 建筑

            App.game.guiMgr.RegisterEvent("MyGuild_BuildLevelup", MyGuild_BuildLevelup);

            App.game.guiMgr.RegisterEvent("MyGuild_CloseBuildLevelupInfo", MyGuild_CloseBuildLevelupInfo);

            App.game.guiMgr.RegisterEvent("MyGuild_BulidLevelupConfirm", MyGuild_BulidLevelupConfirm);

            App.game.guiMgr.RegisterEvent("MyGuild_BulidEnter", MyGuild_BulidEnter);

            App.game.guiMgr.RegisterEvent("MyGuild_SkillStudy", MyGuild_SkillStudy);

            App.game.guiMgr.RegisterEvent("MyGuild_ShopListMoveToLeft", MyGuild_ShopListMoveToLeft);

            App.game.guiMgr.RegisterEvent("MyGuild_ShopListMoveToRight", MyGuild_ShopListMoveToRight);

            App.game.guiMgr.RegisterEvent("MyGuild_ShopBy", MyGuild_ShopBy);

            App.game.guiMgr.RegisterEvent("MyGuild_ShopTips", MyGuild_ShopTips);

            App.game.guiMgr.RegisterEvent("MyGuild_ItemTips", MyGuild_ItemTips);

            App.game.guiMgr.RegisterEvent("MyGuild_SkillTips", MyGuild_SkillTips);

            App.game.guiMgr.RegisterEvent("MyGuild_LevelupInfoTips", MyGuild_LevelupInfoTips);


            #endregion 建筑End

            App.game.guiMgr.RegisterEvent("MyGuild_ActivityEnter", MyGuild_ActivityEnter);

            App.game.guiMgr.RegisterEvent("MyGuild_ActivityTag", MyGuild_ActivityTag);

            App.game.guiMgr.RegisterEvent("MyGuild_ActivityPunchUpApply", MyGuild_ActivityPunchUpApply);

            App.game.guiMgr.RegisterEvent("MyGuild_ActivityPunchUpClose", MyGuild_ActivityPunchUpClose);

            App.game.guiMgr.RegisterEvent("MyGuild_ActivityPunchUpAdd", MyGuild_ActivityPunchUpAdd);

            App.game.guiMgr.RegisterEvent("MyGuild_ActivityPunchUpCuts", MyGuild_ActivityPunchUpCuts);


            App.game.guiMgr.RegisterEvent("MyGuild_Tips", MyGuild_Tips);
        }

        /// <summary>
        /// Mirrors RegisterEvents name by name; adding an event there without adding it here leaves
        /// a handler registered after teardown.
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MyGuild_Close");

            #region 公会Start

            App.game.guiMgr.UnRegisterEvent("MyGuild_Tag");
            
            #endregion 公会End

            #region 公会管理

            App.game.guiMgr.UnRegisterEvent("MyGuild_SendManifesto");

            App.game.guiMgr.UnRegisterEvent("MyGuild_SendAnnouncement");

            App.game.guiMgr.UnRegisterEvent("MyGuild_MemberTag");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ApplyTag");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Exit");

            App.game.guiMgr.UnRegisterEvent("MyGuild_MemberPlayer");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Pass");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Refuse");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ExitCancel");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ExitConfirm");

            App.game.guiMgr.UnRegisterEvent("MyGuild_RemoveCancel");

            App.game.guiMgr.UnRegisterEvent("MyGuild_RemoveConfirm");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Remove");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ChangeStatusConfirm");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ChangeStatusUp");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ChangeStatusDown");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ClosePlayer");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Friend");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Chat");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Maintenance");

            App.game.guiMgr.UnRegisterEvent("MyGuild_Contribution");

            #endregion 公会管理End

            #region 排行

            App.game.guiMgr.UnRegisterEvent("MyGuild_RankTag");

            App.game.guiMgr.UnRegisterEvent("MyGuild_BaseRankMoveToBottom");
            #endregion 排行End


            #region 建筑

            App.game.guiMgr.UnRegisterEvent("MyGuild_BuildLevelup");

            App.game.guiMgr.UnRegisterEvent("MyGuild_CloseBuildLevelupInfo");

            App.game.guiMgr.UnRegisterEvent("MyGuild_BulidLevelupConfirm");

            App.game.guiMgr.UnRegisterEvent("MyGuild_BulidEnter");

            App.game.guiMgr.UnRegisterEvent("MyGuild_SkillStudy");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ShopListMoveToLeft");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ShopListMoveToRight");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ShopBy");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ShopTips");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ItemTips");

            App.game.guiMgr.UnRegisterEvent("MyGuild_SkillTips");

            App.game.guiMgr.UnRegisterEvent("MyGuild_LevelupInfoTips");
            #endregion 建筑End

            #region 活动

            App.game.guiMgr.UnRegisterEvent("MyGuild_ActivityEnter");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ActivityTag");


            App.game.guiMgr.UnRegisterEvent("MyGuild_ActivityPunchUpApply");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ActivityPunchUpClose");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ActivityPunchUpAdd");

            App.game.guiMgr.UnRegisterEvent("MyGuild_ActivityPunchUpCuts");


            #endregion 活动End

            App.game.guiMgr.UnRegisterEvent("MyGuild_Tips");
            App.game.guiMgr.UnRegisterCloseEvent("MyGuild");

            // Runs after every handler is detached, so no handler can reach the manager while it
            // is being destroyed.
            MyGuildMgr.DestoryMyGuildMgr(); 
        }

        /// <summary>
        /// Unregistering the frame type after closing it means Register has to be called again
        /// before the window can be reopened.
        /// </summary>
        public void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("MyGuild");
            MyGuildFrame.UnRegister();
        }

        /// <summary>
        /// The hint state is chosen once, at start, from the static counter; a later change to
        /// guildRemainTimes needs an explicit setMyGuildHintActive call.
        /// </summary>
        public override void Start()
        {
            base.Start();
            if (guildRemainTimes > 0)
            {
                setMyGuildHintActive(true);
            }
            else
            {
                setMyGuildHintActive(false);
            }
            // Starts with the hall help text, which ShowTips answers for the "hall" key, until a
            // tab switch overwrites the tag.
            MyGuild.Instance.tipEvent.Tag = "hall";
        }

        public override void Update()
        {
            base.Update();
        }

        #endregion GUIPanel
        #region 公会
        #region  公会关闭
        /// <summary>
        /// With closeFrame the whole window closes. With returnBuildFrame, set after entering a
        /// building, the handler goes back to tab 2 instead.
        /// </summary>
        private void MyGuild_Close(string msg)
        {
            if (closeButtonType == CloseButtonType.closeFrame)
                CloseDialog();
            else if (closeButtonType == CloseButtonType.returnBuildFrame)
            {
                // MyGuild_Tag ignores a request for the tab that is already selected, so resetting
                // selectTagId to 0 makes sure the switch to tab 2 really runs. That switch resends
                // the building query and resets closeButtonType to closeFrame.
                MyGuildMgr.Instance.selectTagId = 0;
                MyGuild_Tag("2");
            }
            // Runs on both close paths, so the menu badge is refreshed even when the user only
            // returns to the building tab.
            App.game.localUserData.menuMgr.SetMenuInfoNum("guild", guildRemainTimes);
        }
        #endregion
        #region 公会五个窗口
        /// <summary>
        /// msg is a tab number. For example, "3" stores 3, requests the member list and sets the
        /// "manager" help tag, and a second "3" returns at once. Numbers outside 1–5 are still
        /// stored and still reset the close-button mode, but they send nothing.
        /// </summary>
        private void MyGuild_Tag(string msg)
        {

            int index = int.Parse(msg);
            if (MyGuildMgr.Instance.selectTagId == index)
            {
                return;
            }
            // Stored before the request is sent, so a repeated click during the request is
            // ignored.
            MyGuildMgr.Instance.selectTagId = index;
            if (index == 1)//公会大厅
            {
                MsgMyGuild.SendEnterGroup();
                MyGuild.Instance.tipEvent.Tag = "hall";
            }
            else if (index == 2)//公会建筑
            {
                MsgMyGuild.SendFindBuilds();
                MyGuild.Instance.tipEvent.Tag = "build";
            }
            else if (index == 3)//公会管理
            {
                MsgMyGuild.SendFindMember(false);
                MyGuild.Instance.tipEvent.Tag = "manager";
            }
            else if (index == 4)
            {
                // Tab 4 leaves tipEvent.Tag unchanged, so the help button keeps the text of the
                // previously selected tab.
                MyGuildMgr.Instance.ShowActive();
            }
            else if (index == 5)//排行
            {
                // Uses the money ranking as the default view of the rank tab; it either requests
                // the first page or shows cached data.
                MyGuild_RankTag("0");
                MyGuild.Instance.tipEvent.Tag = "rank";
            }
            // After any tab switch, the close button closes the whole window again.
            closeButtonType = MyGuildFrame.CloseButtonType.closeFrame;
        }
        #endregion
        #endregion
        #region 公会管理
        #region 编辑公会宣言
        /// <summary>
        /// Passing true sends the manifesto text and passing false sends the announcement text; the
        /// manager decides what text to send.
        /// </summary>
        private void MyGuild_SendManifesto(string msg)
        {
            MyGuildMgr.Instance.SendGuildText(true);
        }
        #endregion
        #region 编辑公会公告
        private void MyGuild_SendAnnouncement(string msg)
        {
            MyGuildMgr.Instance.SendGuildText(false);
        }
        #endregion
        #region //公会成员
        private void MyGuild_MemberTag(string msg)
        {
            // The same request as selecting tab 3, but without the duplicate-tab check or a change
            // to the help tag.
            MsgMyGuild.SendFindMember(false);
        }
        #endregion
        #region  公会申请
        private void MyGuild_ApplyTag(string msg)
        {
            MsgMyGuild.SendFindApply();
        }
        #endregion
        #region 公会退出
        private void MyGuild_Exit(string msg)
        {
            MyGuildMgr.Instance.ShowExit(true);
        }
        #endregion
        #region 选择某一成员信息
        private void MyGuild_MemberPlayer(string msg)
        {
            // The index is passed straight through; it is not range-checked here.
            int index = int.Parse(msg);
            MyGuildMgr.Instance.SelectMember(index);
        }
        #endregion
        #region 通过某一会员申请
        private void MyGuild_Pass(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.EditApply(true,index);
        }
        #endregion
        #region 拒绝某一会员申请
        private void MyGuild_Refuse(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.EditApply(false,index);
        }
        #endregion
        #region 公会退出
        private void MyGuild_ExitCancel(string msg)
        {
            MyGuildMgr.Instance.ShowExit(false);
        }

        /// <summary>
        /// A member whose MyPosition is not 1 always leaves the guild. For position 1,
        /// dissoluteTime of -1 also sends the exit request, and any other value sends a
        /// cancel-dissolution request instead, so the same confirm button can undo a pending
        /// dissolution.
        /// </summary>
        private void MyGuild_ExitConfirm(string msg)
        {
            if (MyGuildMgr.Instance.MyPosition != 1)
            {
                MsgMyGuild.SendExitGroup();//退出公会
            }
            else
            {
                if (MyGuildMgr.Instance.dissoluteTime == -1)
                {
                    MsgMyGuild.SendExitGroup();
                }
                else
                {
                    MsgMyGuild.SendCancelDissolute();
                }
            }
            // The dialog is hidden whichever request was sent; no server reply is awaited.
            MyGuildMgr.Instance.ShowExit(false);
        }
        #endregion
        #region 请离确认
        private void MyGuild_RemoveCancel(string msg)
        {
            MyGuildMgr.Instance.ShowRemove(false);
        }
        /// <summary>
        /// Only the manager knows which member is selected for removal; this handler sends no
        /// index.
        /// </summary>
        private void MyGuild_RemoveConfirm(string msg)
        {
            MyGuildMgr.Instance.RemoveMemberConfirm();
        }
        private void MyGuild_Remove(string msg)
        {           
            MyGuildMgr.Instance.ShowRemove(true);
        }
        #endregion

        #region 职位变更
        /// <summary>
        /// The confirmation text comes from the manager, and the cancel and sure labels come from
        /// the language table; the result is handled in MyGuild_ChangeStatusConfirmFinish.
        /// </summary>
        private void MyGuild_ChangeStatusConfirm(string msg)
        {
            string str = "Are you sure to change XXX?";
            str = MyGuildMgr.Instance.GetConfirmInfo();
            SelectDialogFrame.SelectDisplay(str, string.Empty
              , App.game.multiLangMgr.GetText("cancel")
              , App.game.multiLangMgr.GetText("sure")
              , MyGuild_ChangeStatusConfirmFinish);
        }
        /// <summary>
        /// Choice 1 closes and unregisters the dialog without sending anything. Choice 2 sends the
        /// position change first and then closes the dialog. Any other value leaves the dialog
        /// open.
        /// </summary>
        private void MyGuild_ChangeStatusConfirmFinish(int choice)
        {
            if (choice == 1)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog");
            }
            else
            {
                if (choice == 2)
                {
                    MyGuildMgr.Instance.SendChangeInfo();
                    App.game.guiMgr.CloseFrame("SelectDialog");
                    App.game.guiMgr.UnRegisterFrame("SelectDialog");
                }
            }
        }
        /// <summary>
        /// true and false pick the direction of the position change; the selected member is tracked
        /// by the manager.
        /// </summary>
        private void MyGuild_ChangeStatusUp(string msg)
        {
            MyGuildMgr.Instance.ChangeMemberPosition(true);
        }
        private void MyGuild_ChangeStatusDown(string msg)
        {
            MyGuildMgr.Instance.ChangeMemberPosition(false);
        }
        #endregion
        #region 关闭玩家界面
        /// <summary>
        /// Goes through the MyGuildManage view singleton, not MyGuildMgr, so the member view must
        /// exist when this event fires.
        /// </summary>
        private void MyGuild_ClosePlayer(string msg)
        {
            MyGuildManage.Instance.member.playerInfoFrame.Show( false);
        }
        #endregion
        #region 添加好友
        private void MyGuild_Friend(string msg)
        {
            MyGuildMgr.Instance.Friend();
        }
        #endregion
        #region 私人聊天
        private void MyGuild_Chat(string msg)
        {
            MyGuildMgr.Instance.Chat();
        }
        #endregion
        #region 公会正在维护中
        private void MyGuild_Maintenance(string msg)
        {
            // Shows a fixed message dialog; nothing is sent to the server.
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(7400404), App.game.multiLangMgr.GetText(7400408));            
        }
        #endregion

        #region 公会贡献
        private void MyGuild_Contribution(string msg)
        {
            // Only registers the contribution frame; any opening or display happens in that
            // frame's own code.
            MyGuildContributeFrame.Register();
        }

        #endregion
        #region 公会排行

        /// <summary>
        /// Types 0, 2 and 3 behave the same way. If that ranking is not loaded yet, the handler
        /// requests it (the first 10 entries from offset 0 for money and for all guilds). Otherwise
        /// it switches to tab 5 and selects the cached ranking. Type 1 and unknown types do
        /// nothing, and type 3 leaves the help tag unchanged.
        /// </summary>
        private void MyGuild_RankTag(string msg)
        {
            int type = int.Parse(msg);
            if (type == 0)
            {
                if (MyGuildMgr.Instance.initedGuildRankByMoney == false)
                {
                    MsgMyGuild.SendFindGroupByMoney(0, 10);
                }
                else
                {
                    MyGuild.Instance.SetTag(5);
                    MyGuildRank.Instance.SelectTag((int)RankTagType.Money);
                }
                MyGuild.Instance.tipEvent.Tag = "rank";
            }
            else if (type == 1)
            {
            }
            else if (type == 2)
            {
                if (MyGuildMgr.Instance.initedGuildRankBase == false)
                {
                    MsgMyGuild.SendFindGroupAll(0, 10);
                }
                else
                {
                    MyGuild.Instance.SetTag(5);
                    MyGuildRank.Instance.SelectTag((int)RankTagType.Base);
                }
                MyGuild.Instance.tipEvent.Tag = "rank_list";
            }
            else if (type == 3)
            {
                if (MyGuildMgr.Instance.initedGuildRankByPunchUp == false)
                {
                    MsgMyGuild.SendBattleRanking();
                }
                else
                {
                    MyGuild.Instance.SetTag(5);
                    MyGuildRank.Instance.SelectTag((int)RankTagType.PunchUp);
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Paged loading: while guildRankGetAllData is false, each call asks for 10 more entries
        /// starting at guildRankNumb. With guildRankNumb at 10, the call is SendFindGroupAll(10,
        /// 10).
        /// </summary>
        private void MyGuild_BaseRankMoveToBottom(string msg)
        {
            if (MyGuildMgr.Instance.guildRankGetAllData == false)
            {
                MsgMyGuild.SendFindGroupAll(MyGuildMgr.Instance.guildRankNumb, 10);
            }
        }
        /// <summary>
        /// The index selects the building whose upgrade panel the manager shows; confirmation goes
        /// through MyGuild_BulidLevelupConfirm.
        /// </summary>
        private void MyGuild_BuildLevelup(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.ShowBuildUp(index );
        }

        #region 建筑
        private void MyGuild_CloseBuildLevelupInfo(string msg)
        {
            MyGuildBuild.Instance.levelupInfo.SetHide();
        }

        /// <summary>
        /// Sends the upgrade request for the building index in msg; this handler checks no cost or
        /// level.
        /// </summary>
        private void MyGuild_BulidLevelupConfirm(string msg)
        {
            int index = int.Parse(msg);
            MsgMyGuild.SendBuildUpgrade(index);
        }
            #region 公会活动
            private void MyGuild_ActivityEnter(string msg)
            {
                MyGuildMgr.Instance.ClickActiveEnter();
            }
            #endregion
        #endregion
        #region 建筑

        private void MyGuild_ActivityTag(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.SelectActiveByIndex(index);
        }

        /// <summary>
        /// After a building is entered, the next close returns to the building tab instead of
        /// closing the window; see MyGuild_Close.
        /// </summary>
        private void MyGuild_BulidEnter(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.EnterBuildById(index);
            closeButtonType = CloseButtonType.returnBuildFrame;
        }

        private void MyGuild_SkillStudy(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.SkillStudyByIndex(index);
        }
        /// <summary>
        /// The true flag separates this call from the level-up info path, which shows the same
        /// skill tooltip with false.
        /// </summary>
        private void MyGuild_SkillTips(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.SkillTooltips(index, true);
        }
        
        /// <summary>
        /// true moves the shop page to the left and false moves it to the right; the page bounds
        /// are kept by the manager.
        /// </summary>
        private void MyGuild_ShopListMoveToLeft(string msg)
        {
            MyGuildMgr.Instance.MoveShopPage(true);
        }

        private void MyGuild_ShopListMoveToRight(string msg)
        {
            MyGuildMgr.Instance.MoveShopPage(false);
        }

        private void MyGuild_ShopBy(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.MyGuildShopBuy(index);
        }

        /// <summary>
        /// The shop tooltip and the item tooltip use the same index lookup and differ only in the
        /// flag passed to the manager.
        /// </summary>
        private void MyGuild_ShopTips(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.ShowItemToolTips(index, true);
        }

        private void MyGuild_ItemTips(string msg)
        {
            int index = int.Parse(msg);
            MyGuildMgr.Instance.ShowItemToolTips(index, false);
        }

        /// <summary>
        /// msg holds two integers separated by a comma, the upgrade type and then an index. An
        /// argument without a comma throws IndexOutOfRangeException at the second parse. Types
        /// other than item and skill are ignored.
        /// </summary>
        private void MyGuild_LevelupInfoTips(string msg)
        {
            int type = int.Parse(msg.Split(new char[] { ',' })[0]);
            int index = int.Parse(msg.Split(new char[] { ',' })[1]);

            //item 类型
            if (type == (int)ConGuildLevelup.UpgradeType.UpdateToItem)
            {
                MyGuildMgr.Instance.ShowItemToolTips(index, false);
            }
                //skill 类型
            else if (type == (int)ConGuildLevelup.UpgradeType.UpdateToSkill)
            {
                MyGuildMgr.Instance.SkillTooltips(index, false);
            }
        }

        
        #endregion
        #region  联盟的相关的按钮
        
        /// <summary>
        /// The fee sent is whatever the manager currently holds after the Add and Cuts buttons have
        /// changed it.
        /// </summary>
        private void MyGuild_ActivityPunchUpApply(string msg)
        {
            int fee = MyGuildMgr.Instance.GetPunchUpApplyFee();
            MsgMyGuild.SendBattleApply(fee);
        }
        private void MyGuild_ActivityPunchUpClose(string msg)
        {
            // The panel is hidden by scaling it to zero, so its GameObject stays active.
            MyGuildActivity.Instance.punchUpApplyTra.localScale = Vector3.zero;
        }

        private void MyGuild_ActivityPunchUpAdd(string msg)
        {
            MyGuildMgr.Instance.ChangePunchUpFee(true);
        }
        private void MyGuild_ActivityPunchUpCuts(string msg)
        {
            MyGuildMgr.Instance.ChangePunchUpFee(false);
        }
        #endregion
        /// <summary>
        /// Toggles the red marker on the third tag of the MyGuild view (tag[2]) and on the
        /// management view; both singletons must exist when this runs, which includes the call from
        /// Start.
        /// </summary>
        public void setMyGuildHintActive(bool active)
        {
            MyGuild.Instance.tag[2].showRedTips(active);
            MyGuildManage.Instance.showRedTips(active);
        }
        
        #region 帮助
        private void MyGuild_Tips(string msg)
        {
            ShowTips(msg);
        }
        /// <summary>
        /// The tag strings match the values the tab and rank handlers write into tipEvent.Tag. An
        /// unknown tag falls through the switch and shows no dialog.
        /// </summary>
        private void ShowTips(string tag)
        {
            switch (tag)
            {
                case "hall":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000316), string.Empty);
                    break;
                case "build":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000317), string.Empty);
                    break;
                case "build_skill":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000318), string.Empty);
                    break;
                case "build_shop":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000319), string.Empty);
                    break;
                case "manager":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000320), string.Empty);
                    break;
                case "manager_request":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000321), string.Empty);
                    break;
                case "rank":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000322), string.Empty);
                    break;
                case "rank_list":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000323), string.Empty);
                    break;
                
            }
        }
        #endregion
        #region 公会关闭按钮的显示状态

        /// <summary>
        /// Decides what the close button does; see MyGuild_Close.
        /// </summary>
        enum CloseButtonType
        {
            closeFrame = 0,//关闭整个公会界面
            returnBuildFrame = 1,//返回建筑界面
        }

        /// <summary>
        /// Set to returnBuildFrame only by MyGuild_BulidEnter and reset to closeFrame by every
        /// processed MyGuild_Tag call.
        /// </summary>
        CloseButtonType closeButtonType = CloseButtonType.closeFrame;

        #endregion 
        #region dk
        static Dictionary<string, int> dk;
        #endregion dk
    }
}
