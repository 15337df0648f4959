/*
 * Runs the PVP room browser. Start connects PVPRoomListController's paging and click callbacks to
 * this frame and requests page one. AddRoom, called from outside, stores each room in fixed-size
 * slot groups in the controller's RoomList. isFriendRace selects which of the two tab lists every
 * request asks for, and Refresh clears the controller and page before asking again. The buttons
 * also create a room, quick-join, search by numeric id, or start single matching.
 */
using System;
using UnityEngine;

namespace Seed
{
    internal class PVPRoomListFrame : GUIFrame
    {
        /// <summary>
        /// Rooms per page; the SendRoomList calls below pass the same 24 directly.
        /// </summary>
        public const uint PageSize = 24u;

        /// <summary>
        /// False for tab 1 and true for tab 2. It is sent with every room request, and when true
        /// AddRoom hides the league icon.
        /// </summary>
        public bool isFriendRace;

        public static PVPRoomListFrame Instance = null;

        /// <summary>
        /// Zero-based page; requests send Page + 1. Refresh resets it to 0.
        /// </summary>
        public uint Page;

        /// <summary>
        /// While true, RequestNewPage sends nothing; Refresh clears it.
        /// </summary>
        public bool MoveToTheEnd;

        /// <summary>
        /// League score shown in the single row by UpdateLeagueInfo; Start resets it to 0.
        /// </summary>
        public int league_single;

        /// <summary>
        /// League score shown in the team row by UpdateLeagueInfo; Start resets it to 0.
        /// </summary>
        public int league_team;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame <PVPRoomListFrame>("PVPRoomList");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PVPRoomList", false);
            // UnRegister also clears Instance, which UnRegisteEvents leaves set.
            PVPRoomListFrame.Instance = null;
        }

        public static void EnterPVPRoom()
        {
            // The frame must be registered before ShowFrame can open it by name.
            PVPRoomListFrame.Register();
            App.game.guiMgr.ShowFrame("PVPRoomList", false);
        }

        public override void RegisterEvents()
        {
            PVPRoomListFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("PVPRoomList_Create", new GUIMgr.ButtonEvent(this.PVPRoomList_Create));
            App.game.guiMgr.RegisterEvent("PVPRoomList_Refresh", new GUIMgr.ButtonEvent(this.PVPRoomList_Refresh));
            App.game.guiMgr.RegisterEvent("PVPRoomList_QuickJoin", new GUIMgr.ButtonEvent(this.PVPRoomList_QuickJoin));
            App.game.guiMgr.RegisterEvent("PVPRoomList_Back", new GUIMgr.ButtonEvent(this.PVPRoomList_Back));
            App.game.guiMgr.RegisterEvent("PVPRoomList_Search", new GUIMgr.ButtonEvent(this.PVPRoomList_Search));
            App.game.guiMgr.RegisterEvent("PVERoomList_Tab1", new GUIMgr.ButtonEvent(this.PVERoomList_Tab1));
            App.game.guiMgr.RegisterEvent("PVERoomList_Tab2", new GUIMgr.ButtonEvent(this.PVERoomList_Tab2));
            App.game.guiMgr.RegisterEvent("RoomList_Single", new GUIMgr.ButtonEvent(this.PVERoomList_Single));
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("PVPRoomList_Create");
            App.game.guiMgr.UnRegisterEvent("PVPRoomList_Refresh");
            App.game.guiMgr.UnRegisterEvent("PVPRoomList_QuickJoin");
            App.game.guiMgr.UnRegisterEvent("PVPRoomList_Back");
            App.game.guiMgr.UnRegisterEvent("PVPRoomList_Search");
            App.game.guiMgr.UnRegisterEvent("PVERoomList_Tab1");
            App.game.guiMgr.UnRegisterEvent("PVERoomList_Tab2");
            App.game.guiMgr.UnRegisterEvent("RoomList_Single");
        }

        public override void Start()
        {
            base.Start();
            // The controller calls RequestNewPage when it needs more rooms and EnterRoomRequest
            // with the id of a clicked room.
            PVPRoomListController.Instance.requestNewPage = new RequestNewPage(this.RequestNewPage);
            PVPRoomListController.Instance.clickRoomItem = new ClickRoomItem(this.EnterRoomRequest);
            // The format arguments for the reward-times text are fixed at "0" and "10", and the
            // player total is fixed at 1000.
            PVPRoom.Instance.RewardTimes.text = App.game.multiLangMgr.GetText("Room_rewardtimes", new string[]
            {
                "0",
                (10).ToString()
            });
            PVPRoom.Instance.RoomPlayer.text = App.game.multiLangMgr.GetText("Room_totalnum", null) + CommonTools.NumberFormat(1000);
            this.league_single = 0;
            this.league_team = 0;
            this.UpdateLeagueInfo();
            // The first request passes true as the last argument; Refresh and paging pass false.
            MsgPVP.SendRoomList(this.Page + 1u, 24u, this.isFriendRace, true);
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Each icon is found at "league/icon" under the parent of its number label.
        /// GetLeagueIcon's comma-separated result supplies its first entry as the sprite.
        /// </summary>
        public void UpdateLeagueInfo()
        {
            PVPRoom.Instance.SingleNum.text = this.league_single.ToString();
            Transform singleLeague = ((UnityEngine.Component)PVPRoom.Instance.SingleNum).transform.parent.FindChild("league");
            string[] singleIcon = CommonTools.GetLeagueIcon(this.league_single).Split(new char[]
            {
                ','
            });
            ((UnityEngine.Component)singleLeague.FindChild("icon")).GetComponent<UISprite>().spriteName = singleIcon[0];
            PVPRoom.Instance.TeamNum.text = this.league_team.ToString();
            Transform teamLeague = ((UnityEngine.Component)PVPRoom.Instance.TeamNum).transform.parent.FindChild("league");
            string[] teamIcon = CommonTools.GetLeagueIcon(this.league_team).Split(new char[]
            {
                ','
            });
            ((UnityEngine.Component)teamLeague.FindChild("icon")).GetComponent<UISprite>().spriteName = teamIcon[0];
        }

        private void PVPRoomList_Create(string msg)
        {
            MsgPVP.SendCreateRoom(this.isFriendRace);
        }

        private void PVPRoomList_Refresh(string msg)
        {
            // Clears the controller, resets the paging state, then asks for page 1.
            PVPRoomListController.Instance.Reset();
            this.MoveToTheEnd = false;
            this.Page = 0u;
            MsgPVP.SendRoomList(this.Page + 1u, 24u, this.isFriendRace, false);
        }

        private void PVPRoomList_QuickJoin(string msg)
        {
            MsgPVP.SendQuickJoin(this.isFriendRace);
        }

        private void PVPRoomList_Back(string msg)
        {
            App.game.guiMgr.CloseFrame("PVPRoomList");
            PVPRoomListFrame.UnRegister();
        }

        private void PVPRoomList_Search(string msg)
        {
            CommonInputFrame.ShowInput(new CommonInputFrame.delegateInput(this.SearchInput), App.game.multiLangMgr.GetText("room_message1", null));
        }

        private void PVERoomList_Tab1(string msg)
        {
            this.isFriendRace = false;
            // Switching tabs only flips isFriendRace and reloads the list from page 1.
            this.PVPRoomList_Refresh(string.Empty);
        }

        private void PVERoomList_Tab2(string msg)
        {
            this.isFriendRace = true;
            this.PVPRoomList_Refresh(string.Empty);
        }

        private void PVERoomList_Single(string msg)
        {
            MsgPVP.SendSingleStartMatch(true, this.isFriendRace);
        }

        private void SearchInput(string msg)
        {
            int roomId = 0;
            // Input that is not an integer, such as "12a", shows a message instead of searching.
            if (int.TryParse(msg, out roomId))
            {
                MsgPVP.SendSearchRoom(roomId);
            }
            else
            {
                CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText("room_message3", null), string.Empty, null, false);
            }
        }

        private void RequestNewPage()
        {
            // Paging stops once MoveToTheEnd is set, until Refresh clears it.
            if (this.MoveToTheEnd)
            {
                return;
            }
            MsgPVP.SendRoomList(this.Page + 1u, 24u, this.isFriendRace, false);
        }

        private void EnterRoomRequest(string roomId)
        {
            Debuger.Log("EnterRoomRequest : " + roomId.ToString());
            // A null or empty id sends no join request.
            if (string.IsNullOrEmpty(roomId))
            {
                return;
            }
            MsgPVP.SendJoinRoom(roomId);
        }

        public void AddRoom(string roomId, string name, int currentPeople, int maxPeople, string leagueIcon, string roomLabelId)
        {
            int index = 0;
            // With no groups yet, the first group is created and the room goes into slot 0.
            if (PVPRoomListController.Instance.RoomList.Count == 0)
            {
                PVPRoomListController.Instance.CreateGroup();
            }
            else
            {
                PVPRoomListItem[] group = PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1];
                index = 0;
                // A slot is free when its RoomId is string.Empty, and the scan stops at the first
                // free slot. For example, in a group of 4 with 2 rooms, index becomes 2.
                while (index < group.Length && !(group[index].RoomId == string.Empty))
                {
                    index++;
                }
                // A full last group gets a new group, and the room goes into its slot 0.
                if (index == group.Length)
                {
                    PVPRoomListController.Instance.CreateGroup();
                    index = 0;
                }
            }
            Debuger.Log(string.Concat(new object[]
            {
                "AddRoom : ",
                name,
                " , ",
                PVPRoomListController.Instance.RoomList.Count,
                " , ",
                index
            }));
            // Rooms are always written into the last group, at the index chosen above.
            PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].RoomId = roomId;
            PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].Name = name;
            PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].CurrentPeople = currentPeople;
            PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].MaxPeople = maxPeople;
            PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].RoomLabelId = roomLabelId;
            if (this.isFriendRace)
            {
                // Friend rooms hide the league icon by scaling it to zero instead of setting a
                // sprite.
                PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].league.localScale = Vector3.zero;
            }
            else
            {
                PVPRoomListController.Instance.RoomList[PVPRoomListController.Instance.RoomList.Count - 1][index].SetLeague(leagueIcon);
            }
        }

        private void SelectDialogCallBack(int choice)
        {
            Debuger.Log("SelectDialogCallBack : " + choice);
        }
    }
}
