
/*
 * Forwards the character-selection screen's UI events to callbacks that other code supplies.
 * RegisterEvents publishes the frame through the static Instance and binds each named GUI event to
 * a handler. UnRegisteEvents clears Instance and removes the same event names. Most handlers only
 * call the public delegate fields, which must be assigned before the events can fire, because the
 * handlers call them without a null check. The character list and its tabs are driven through the
 * ChangeCharacter singleton.
 */
namespace Seed
{
    class ChangeCharacterFrame : GUIFrame
    {
        public static ChangeCharacterFrame Instance = null;

        /// <summary>
        /// Each delegate and field pair is a hook that the code showing this frame fills in; the
        /// frame only calls the hooks.
        /// </summary>
        public delegate void StartGame();
        public StartGame startGame;
        public delegate void EnterCreateScene();
        public EnterCreateScene enterCreateScene;
        public delegate void SelectAccout();
        public SelectAccout selectAccount;
        public delegate void CCharacter(int type);
        public CCharacter cCharacter;
        public delegate void BackCallBack();
        public BackCallBack backCallBack;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ChangeCharacter_Back", ChangeCharacter_Back);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_Accout", ChangeCharacter_Accout);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_GameStart", ChangeCharacter_GameStart);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_NewActor", ChangeCharacter_NewActor);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_Tap1", ChangeCharacter_Tap1);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_Tap2", ChangeCharacter_Tap2);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_Tap3", ChangeCharacter_Tap3);
            App.game.guiMgr.RegisterEvent("ChangeCharacter_Tap4", ChangeCharacter_Tap4);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_Back");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_Accout");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_GameStart");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_NewActor");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_Tap1");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_Tap2");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_Tap3");
            App.game.guiMgr.UnRegisterEvent("ChangeCharacter_Tap4");
        }

        /// <summary>
        /// Back reaches backCallBack only when PlatformDefine.IsSDK() is true; otherwise the event
        /// does nothing.
        /// </summary>
        void ChangeCharacter_Back(string msg)
        {
            if(PlatformDefine.IsSDK())
            {
                backCallBack();
            }
        }

        /// <summary>
        /// Sets the login dialog's isLogin flag before the dialog is registered and shown, then
        /// lets the owner react through selectAccount.
        /// </summary>
        void ChangeCharacter_Accout(string msg)
        {
            LoginAndRegisterDialog.isLogin = true;
            App.game.guiMgr.RegisterFrame<LoginAndRegisterDialogFrame>("LoginAndRegisterDialog");
            App.game.guiMgr.ShowFrame("LoginAndRegisterDialog", false);
            selectAccount();
            
        }

        /// <summary>
        /// The owner's startGame runs first. Afterwards the preview model held by the camera
        /// tracker is destroyed and the reference is cleared; if the tracker or its model is
        /// missing, that step is skipped.
        /// </summary>
        void ChangeCharacter_GameStart(string msg)
        {
            startGame();

            if (camaraTracker.Instance != null && camaraTracker.Instance.charactor != null)
            {
                camaraTracker.Instance.charactor.DestroyModel();
                camaraTracker.Instance.charactor = null;
            }
        }

        void ChangeCharacter_NewActor(string msg)
        {
            enterCreateScene();
        }

        /// <summary>
        /// The four tap handlers pass a 1-based slot number: Tap1 sends 1 and Tap4 sends 4.
        /// </summary>
        void ChangeCharacter_Tap1(string msg)
        {
            Debuger.Log("Click the first character");
            cCharacter(1);
        }

        void ChangeCharacter_Tap2(string msg)
        {
            Debuger.Log("Click the second character");
            cCharacter(2);
        }

        void ChangeCharacter_Tap3(string msg)
        {
            Debuger.Log("Click the third character");
            cCharacter(3);
        }

        void ChangeCharacter_Tap4(string msg)
        {
            Debuger.Log("Click the last character");
            cCharacter(4);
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
        /// Forwards to the ChangeCharacter singleton, which must already exist.
        /// </summary>
        public void AddCharacter(int career, string name, int level)
        {
            ChangeCharacter.Instance.AddCharacter(career, name, level);
        }

        public void AutoAddCreateButtons()
        {
            ChangeCharacter.Instance.AutoAddCreateButton();
        }

        /// <summary>
        /// Unchecks every tab before index, checks the tab at index, then stops, so tabs after it
        /// keep their state. With index 2 and four tabs, items 0 and 1 are unchecked, item 2 is
        /// checked and item 3 is untouched. An index outside the range unchecks every tab and
        /// checks none.
        /// </summary>
        public void DefSelect(int index)
        {
            for (int i = 0; i < ChangeCharacter.Instance.uitapGroup.Items.Length; i++)
            {
                if (i == index)
                {
                    ChangeCharacter.Instance.uitapGroup.Items[index].isChecked = true;
                    break;
                }
                else
                ChangeCharacter.Instance.uitapGroup.Items[i].isChecked = false;
            }
        }

    }
}
