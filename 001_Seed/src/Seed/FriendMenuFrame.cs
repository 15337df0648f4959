/*
 * Drives a small pop-up menu shown for another player. SetType records what the first button does
 * (type 1 adds a friend, type 2 deletes one) and which role it targets, restyles that button and
 * positions the menu. Each of the three GUI events ends by closing the "FriendMenu" frame and
 * unregistering it, so the frame must be registered again before it can be reused. The static
 * Instance is set while events are registered and cleared when they are removed.
 */
namespace Seed
{
    class FriendMenuFrame : GUIFrame
    {

        public static FriendMenuFrame Instance = null;

        /// <summary>
        /// Holds 1 or 2 as set by SetType; any other value makes the friend button close the menu
        /// without sending anything.
        /// </summary>
        private int menuType;
        private long menuRoleID;  

        public FriendMenuFrame()
        {
        }

        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<FriendMenuFrame>("FriendMenu");
            if (isopen)
            {
                App.game.guiMgr.ShowFrame("FriendMenu", true);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("FriendMenu");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("FriendMenu_ClickBg", this.FriendMenu_ClickBg);
            App.game.guiMgr.RegisterEvent("FriendMenu_Friend", this.FriendMenu_Friend);
            App.game.guiMgr.RegisterEvent("FriendMenu_Info", this.FriendMenu_Info);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("FriendMenu_ClickBg");
            App.game.guiMgr.UnRegisterEvent("FriendMenu_Friend");
            App.game.guiMgr.UnRegisterEvent("FriendMenu_Info");

        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Must be called before the friend or info button is used, since both read menuType and
        /// menuRoleID. For a type other than 1 or 2 the button keeps its previous sprite and text,
        /// but the menu is still moved to pos.
        /// </summary>
        public void SetType(int type,long playerid, UnityEngine.Vector3 pos)
        {
            menuType = type;
            menuRoleID = playerid;           
            if (type == 1)
            {
                FriendMenu.Instance.bg1.spriteName = "btn_04";
                FriendMenu.Instance.label1.text = App.game.multiLangMgr.GetText(700519);
            }
            else if (type == 2)
            {
                FriendMenu.Instance.bg1.spriteName = "btn_03";
                FriendMenu.Instance.label1.text = App.game.multiLangMgr.GetText(700521);
            }
            FriendMenu.Instance.SetPos(pos);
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
            App.game.guiMgr.CloseFrame("FriendMenu");
            UnRegister();
        }

        private void FriendMenu_Info(string msg)
        {
            // The private chat is opened only when none is open yet; in both cases the menu then
            // closes.
            if (PrivateChatFrame.Instance == null)
            {
                ChatFrame.ShowPrivateChat(menuRoleID);
            }                                  
            App.game.guiMgr.CloseFrame("FriendMenu");
            UnRegister();
        }
        private void FriendMenu_ClickBg(string msg)
        {   
            App.game.guiMgr.CloseFrame("FriendMenu");
            UnRegister();
        }
    }
}
