/*
 * Popup for another room member, identified by UserId, with add-friend, profile-view and kick
 * actions. The caller must set UserId before any button is used. Closing tears the frame down and
 * tells the room frame the member is no longer being checked.
 */
namespace Seed
{
    internal class MemberInfoFrame : GUIFrame
    {
        public static MemberInfoFrame Instance = null;
        /// <summary>
        /// Target of every action; it is 0 until assigned.
        /// </summary>
        public long UserId;
        public static void Register(bool isOpen = false)
        {
            App.game.guiMgr.RegisterFrame<MemberInfoFrame>("MemberInfo");
            if (isOpen)
                App.game.guiMgr.ShowFrame("MemberInfo");
        }

        /// <summary>
        /// Closes, unregisters and clears Instance in one step, since UnRegisteEvents leaves
        /// Instance set.
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.CloseFrame("MemberInfo");
            App.game.guiMgr.UnRegisterFrame("MemberInfo");
            Instance = null;
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("MemberInfo_Close", MemberInfo_Close);
            App.game.guiMgr.RegisterEvent("MemberInfo_AddFriend", MemberInfo_AddFriend);
            App.game.guiMgr.RegisterEvent("MemberInfo_Check", MemberInfo_Check);
            App.game.guiMgr.RegisterEvent("MemberInfo_kick", MemberInfo_kick);
            App.game.guiMgr.RegisterCloseEvent("MemberInfo", MemberInfo_Close);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("MemberInfo_Close");
            App.game.guiMgr.UnRegisterEvent("MemberInfo_AddFriend");
            App.game.guiMgr.UnRegisterEvent("MemberInfo_Check");
            App.game.guiMgr.UnRegisterEvent("MemberInfo_kick");
            App.game.guiMgr.UnRegisterCloseEvent("MemberInfo");
        }

        public override void Start()
        {
            base.Start();

        }

        public override void Update()
        {
            base.Update();
        }

        private void MemberInfo_Close(string msg)
        {
            // The frame is removed before RoomInsideFrame is notified, and
            // RoomInsideFrame.Instance must exist at that point.
            UnRegister();
            RoomInsideFrame.Instance.CancelPlayerCheck(UserId);
        }

        private void MemberInfo_AddFriend(string msg)
        {            
            FriendsKrMgr.Instance.SendAddFriend(UserId);
        }

        private void MemberInfo_Check(string msg)
        {            
            MsgProfile.SendProfileInfo(UserId);
        }

        private void MemberInfo_kick(string msg)
        {
            // The kick goes through the PVE or PVP channel that matches the current room type; any
            // other room type sends nothing.
            if(RoomInsideFrame.roomInsideType==RoomInsideType.Duplicate)
            {
                MsgPVE.SendKick(UserId);
            }else if(RoomInsideFrame.roomInsideType==RoomInsideType.PVP){
                MsgPVP.SendKick(UserId);
            }
           
        }

    }
}
