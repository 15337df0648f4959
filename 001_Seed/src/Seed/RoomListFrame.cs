/*
 * Shows a room browser for one of three game modes. Each Enter method sets the static roomListType
 * before registering and showing the "RoomList" frame, so Start and every handler read the mode in
 * force at that moment. Start hands this frame's page-request and room-click callbacks to the list
 * controller, requests the first page and fills the currency labels. The button events bound in
 * RegisterEvents send mode-specific messages through MsgPVE, MsgPVP or MsgCrysis. Incoming rooms
 * arrive through AddRoom, which packs them into the controller's groups of slots.
 */
using UnityEngine;

namespace Seed {
    class RoomListFrame : GUIFrame {
        /// <summary>
        /// Number of rooms asked for per request; every list request in this class passes it as the
        /// count.
        /// </summary>
        public const uint PageSize = 24;
        /// <summary>
        /// Static so it exists before the frame instance does: the Enter methods set it before
        /// ShowFrame, and Start and the handlers read it later.
        /// </summary>
        public static RoomListType roomListType;

        /// <summary>
        /// Set when the GUI manager calls RegisterEvents and cleared in UnRegister, so other code
        /// reaches the live frame only while it is registered.
        /// </summary>
        public static RoomListFrame Instance = null;

        /// <summary>
        /// Gates RoomList_Create: while false, a create press asks the server for challenge info
        /// instead of opening the create frame.
        /// </summary>
        private bool HasGotChallengeInfo;

        public static void Register() {
            App.game.guiMgr.RegisterFrame<RoomListFrame>("RoomList");
        }
        public static void UnRegister() {
            App.game.guiMgr.UnRegisterFrame("RoomList", false);
            // Instance is cleared here, not in UnRegisteEvents.
            Instance = null;
        }

        public static void EnterPVERoom() {
            roomListType = RoomListType.PVE;
            RoomListFrame.Register();
            App.game.guiMgr.ShowFrame("RoomList", false);
        }
        public static void EnterPVPRoom() {
            roomListType = RoomListType.PVP;
            RoomListFrame.Register();
            App.game.guiMgr.ShowFrame("RoomList", false);
        }
        public static void EnterCrysisRoom() {
            roomListType = RoomListType.TheEndBattle;
            RoomListFrame.Register();
            App.game.guiMgr.ShowFrame("RoomList", false);
        }

        public override void RegisterEvents() {
            RoomListFrame.Instance = this;

            App.game.guiMgr.RegisterEvent("RoomList_Create", RoomList_Create);
            App.game.guiMgr.RegisterEvent("RoomList_Refresh", RoomList_Refresh);
            App.game.guiMgr.RegisterEvent("RoomList_QuickJoin", RoomList_QuickJoin);
            App.game.guiMgr.RegisterEvent("RoomList_Back", RoomList_Back);
            App.game.guiMgr.RegisterEvent("RoomList_FriendlyRace", RoomList_FriendlyRace);
            App.game.guiMgr.RegisterEvent("RoomList_Search", RoomList_Search);
        }
        public override void UnRegisteEvents() {
            App.game.guiMgr.UnRegisterEvent("RoomList_Create");
            App.game.guiMgr.UnRegisterEvent("RoomList_Refresh");
            App.game.guiMgr.UnRegisterEvent("RoomList_QuickJoin");
            App.game.guiMgr.UnRegisterEvent("RoomList_Back");
            App.game.guiMgr.UnRegisterEvent("RoomList_FriendlyRace");
            App.game.guiMgr.UnRegisterEvent("RoomList_Search");
        }

        /// <summary>
        /// Zero-based page counter. Requests send Page + 1, so the server sees pages starting at 1:
        /// Page 0 asks for page 1 of PageSize rooms.
        /// </summary>
        public uint Page = 0;
        /// <summary>
        /// While true, RequestNewPage sends nothing; RoomList_Refresh sets it back to false.
        /// </summary>
        public bool MoveToTheEnd = false;
        public override void Start() {
            base.Start();
            // The controller calls these delegates when it needs more rows and when a room item is
            // clicked, so they are assigned before any request goes out.
            RoomListController.Instance.requestNewPage = RequestNewPage;
            RoomListController.Instance.clickRoomItem = EnterRoomRequest;

            // Start asks for the list of the mode that roomListType selects.
            if (roomListType == RoomListType.PVE) {
                MsgPVE.SendRoomList(Page + 1, PageSize);
            }
            else if (roomListType == RoomListType.TheEndBattle) {
                MsgCrysis.SendRoomList(Page + 1, PageSize);
            }

            // The currency labels are filled once here from local user data and are not refreshed
            // by Update.
            RoomList.Instance.Coin.text = App.game.localUserData.Coin.ToString();
            RoomList.Instance.Diamind.text = App.game.localUserData.Diaminds_Blue.ToString();
        }
        public override void Update() {
            base.Update();
        }

        private void RoomList_Create(string msg) {
            // Only PVE has a create path; in the other modes the button does nothing.
            if (roomListType == RoomListType.PVE) {
                if (HasGotChallengeInfo) {
                    CreateRoomFrame.Register();
                    App.game.guiMgr.ShowFrame("CreateRoom", false);
                }
                else {
                    MsgPVE.SendGetChallengeInfo();
                }
                
            }
        }
        private void RoomList_Refresh(string msg) {
            if (roomListType == RoomListType.PVE) {
                // Refresh clears the shown rooms, clears the end flag and rewinds to the first
                // page before asking again, so the new list starts empty.
                RoomListController.Instance.Reset();
                MoveToTheEnd = false;
                Page = 0;
                MsgPVE.SendRoomList(Page + 1, PageSize);
            }
            else if (roomListType == RoomListType.PVP) {

            }
            else if (roomListType == RoomListType.TheEndBattle) {
            }
        }
        private void RoomList_QuickJoin(string msg) {
            if (roomListType == RoomListType.PVE) {
                MsgPVE.SendQuickJoin();
            }
            else if (roomListType == RoomListType.PVP) {
            }
            else if (roomListType == RoomListType.TheEndBattle) {
            }
        }
        private void RoomList_Back(string msg) {
            App.game.guiMgr.CloseFrame("RoomList");
            UnRegister();
        }
        private void RoomList_FriendlyRace(string msg) {
        }

        private void RoomList_Search(string msg) {
            // The typed text comes back through SearchInput, passed here as the callback.
            CommonInputFrame.ShowInput(SearchInput,App.game.multiLangMgr.GetText("room_message1"));
        }

        void SearchInput(string msg) {
            int id = 0;
            // Only whole-number IDs are searched; input such as "12a" fails parsing and shows the
            // room_message3 tip instead.
            if (int.TryParse(msg, out id)) {
                if (roomListType == RoomListType.PVE) {
                    MsgPVE.SendSearchRoom(id);
                }
                else if (roomListType == RoomListType.PVP) {
                    MsgPVP.SendSearchRoom(id);
                }
                else if (roomListType == RoomListType.TheEndBattle) {
                    MsgCrysis.SendSearchRoom(id);
                }
            }
            else {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("room_message3"));
            }
        }

        /// <summary>
        /// Callback handed to the controller in Start; it asks for the next page of the current
        /// mode with the same Page + 1 numbering that Start uses.
        /// </summary>
        void RequestNewPage() {
            if (MoveToTheEnd == true) {
                return;
            }
            if (roomListType == RoomListType.PVE) {
                MsgPVE.SendRoomList(Page + 1, PageSize);
            }
            else if (roomListType == RoomListType.TheEndBattle) {
                MsgCrysis.SendRoomList(Page + 1, PageSize);
            }
        }

        void EnterRoomRequest(string roomId) {
            Debuger.Log("EnterRoomRequest : " + roomId.ToString());
            // A null or empty ID sends no join request.
            if (string.IsNullOrEmpty(roomId)) {
                return;
            }
            if (roomListType == RoomListType.PVE) {
                MsgPVE.SendJoinRoom(roomId);
            }
            else if (roomListType == RoomListType.PVP) {
                MsgPVP.SendJoinRoom(roomId);
            }
            else if (roomListType == RoomListType.TheEndBattle) {
                MsgCrysis.SendJoinRoom(roomId);
            }
        }

        /// <summary>
        /// Puts one room into the first free slot of the controller's last group, where a free slot
        /// is one whose RoomId equals string.Empty.
        /// </summary>
        public void AddRoom(string roomId, string name, int currentPeople, int maxPeople, string describe, int[] models, string roomLabelId, int stamina = 0) {
            int i = 0;
            // An empty list has no group to search, so one is created and slot 0, the starting
            // value of i, is used.
            if (RoomListController.Instance.RoomList.Count == 0) {
                RoomListController.Instance.CreateGroup();
            }
            else {
                RoomItemController[] lastGroup = RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1];
                for (i = 0; i < lastGroup.Length; i++) {
                    if (lastGroup[i].RoomId == string.Empty) {
                        break;
                    }
                }
                // If every slot in the last group holds a room, the loop ends with i equal to the
                // group length. A new group is then created and filling restarts at slot 0: a
                // 4-slot group already holding 4 rooms sends the fifth room to slot 0 of a new
                // group.
                if (i == lastGroup.Length) {
                    RoomListController.Instance.CreateGroup();
                    i = 0;
                }
            }
            Debuger.Log("AddRoom : " + name);
            // Every write below goes to the last group in RoomList, which is either the group just
            // created or the one where the free slot was found.
            RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].RoomId = roomId;
            RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].Name = name;
            RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].CurrentPeople = currentPeople;
            RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].MaxPeople = maxPeople;
            RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].RoomLabelId = roomLabelId;
            RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].Stamina = stamina;
            // Each entry of models is passed with its index to setModel; an empty array sets no
            // models.
            for (int k = 0; k < models.Length; k++) {
                RoomListController.Instance.RoomList[RoomListController.Instance.RoomList.Count - 1][i].setModel(k, models[k]);
            }
        }
    }
}
