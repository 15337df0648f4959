using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// Start-up step between the game-server login and entering the game: it asks for the account's
    /// roles, then the player picks one on the ChangeCharacter screen or makes one on the
    /// CreateCharacter screen. The flow ends when a role is chosen and SysDef.Role_Id holds it.
    /// </summary>
    public class GetRoleFlow : SeedFlow
    {
        public class State
        {
            public const int isInRoleSelectScene = 1;
            public const int isInRoleDeleteScene = 2;
            public const int isInRoleCreateScene = 3;
        }

        public class RoleInfo
        {
            /// <summary>
            /// Item ids of the worn equipment; a fashion slot is -1 when empty.
            /// </summary>
            public class EquipInfo
            {
                public int head;
                public int chest;
                public int ring;
                public int shoes;
                public int necklace;
                public int weapon;
                public int fashionWeapon = -1;
                public int fashionChest = -1;
            }

            public long roleId;
            public string name;
            public int caree;
            public int level;
            public int wingLv;
            public EquipInfo epinfo = new EquipInfo();
        }

        /// <summary>
        /// Filled by MsgAccount.ResponseRoleList, the last played role first.
        /// </summary>
        public static List<RoleInfo> roleInfoList = new List<RoleInfo>();

        public int roleState = State.isInRoleSelectScene;
        public bool isStartGame = false;
        /// <summary>
        /// A quick login straight into the game: the login screen then joins and enters the server
        /// without waiting for the player. Cleared once the game is entered.
        /// </summary>
        public bool loginToGame = false;
        /// <summary>
        /// Set by the settings screen when the player leaves to choose another account or role.
        /// </summary>
        public bool changeRole = false;

        private int selectIndex = 0;
        private int createCareer = 0;

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : GetRoleFlow");
            isStartGame = false;
            MsgAccount.SendGetRoleList();
        }

        public override bool WaitFlow()
        {
            return isStartGame;
        }

        /// <summary>
        /// Shows the role choice with the first role selected; after a role was deleted
        /// (isDelete) the screen is built the same way from the new list.
        /// </summary>
        public void CreateToSelectCharactor(bool isDelete)
        {
            changeRole = false;
            roleState = State.isInRoleSelectScene;
            App.game.guiMgr.UnRegisterFrame("CreateCharacter", true);
            App.game.guiMgr.UnRegisterFrame("ChangeCharacter", true);
            App.game.guiMgr.RegisterFrame<ChangeCharacterFrame>("ChangeCharacter");
            ChangeCharacterFrame frame = (ChangeCharacterFrame)App.game.guiMgr.getFrame("ChangeCharacter");
            frame.startGame = StartGame;
            frame.enterCreateScene = EnterCreateScene;
            frame.selectAccount = CommonTools.BackToGameLogin;
            frame.cCharacter = SelectCharacter;
            frame.backCallBack = Logout;
            foreach (RoleInfo role in roleInfoList)
            {
                frame.AddCharacter(role.caree, role.name, role.level);
            }
            frame.AutoAddCreateButtons();
            App.game.guiMgr.ShowFrame("ChangeCharacter");
            if (camaraTracker.Instance != null)
            {
                camaraTracker.Instance.InitScene(0);
            }
            frame.DefSelect(0);
            SelectCharacter(1);
        }

        /// <summary>
        /// Shows the role creation; its back button returns to the choice when there are roles.
        /// </summary>
        public void EnterCreateScene()
        {
            roleState = State.isInRoleCreateScene;
            createCareer = 0;
            App.game.guiMgr.UnRegisterFrame("ChangeCharacter", true);
            App.game.guiMgr.RegisterFrame<CreateCharacterFrame>("CreateCharacter");
            CreateCharacterFrame frame = (CreateCharacterFrame)App.game.guiMgr.getFrame("CreateCharacter");
            frame.createAccout = CommonTools.BackToGameLogin;
            frame.selectCharacterCallBack = SelectCareer;
            frame.createCharacterCallBack = CreateRole;
            frame.backCallBack = BackToSelect;
            App.game.guiMgr.ShowFrame("CreateCharacter");
            frame.SetBack(roleInfoList.Count > 0);
            if (camaraTracker.Instance != null)
            {
                camaraTracker.Instance.InitScene(1);
                camaraTracker.Instance.PlayEnterScene();
            }
        }

        /// <summary>
        /// slot is 1-based; a slot past the roles holds the create button.
        /// </summary>
        private void SelectCharacter(int slot)
        {
            if (slot > roleInfoList.Count)
            {
                EnterCreateScene();
                return;
            }
            selectIndex = slot - 1;
            if (camaraTracker.Instance != null)
            {
                camaraTracker.Instance.ShowRole(roleInfoList[selectIndex]);
            }
        }

        private void StartGame()
        {
            SysDef.Role_Id = roleInfoList[selectIndex].roleId;
            App.game.guiMgr.UnRegisterFrame("ChangeCharacter");
            isStartGame = true;
        }

        private void SelectCareer(int career)
        {
            createCareer = career;
            if (camaraTracker.Instance != null)
            {
                camaraTracker.Instance.SelectCharactor(career);
            }
        }

        /// <summary>
        /// The frame has checked the name; the server's answer brings the new role list.
        /// </summary>
        private void CreateRole()
        {
            if (createCareer == 0)
            {
                return;
            }
            MsgAccount.SendCreateRole(createCareer, CommonTools.TextFilter(CreateCharacter.Instance.NickName.value));
        }

        private void BackToSelect()
        {
            if (roleInfoList.Count > 0)
            {
                CreateToSelectCharactor(false);
            }
        }

        private void Logout()
        {
            if (!PlatformDefine.IsSDK())
            {
                CommonTools.BackToGameLogin();
            }
            else
            {
                PlatformHelper.call("logout");
            }
        }
    }
}
