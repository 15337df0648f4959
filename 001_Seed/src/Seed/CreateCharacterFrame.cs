/*
 * Character creation screen. Button events are registered by name and handled here, and the actual
 * work of selecting, creating, going back and opening account handling is passed to delegate
 * fields that the owning flow assigns. Choosing a career tab spawns a selection effect on that
 * tab, locks all tabs, calls selectCharacterCallBack with the 1-based career, and shows that
 * career's introduction panel and texts. The create button filters the entered nickname and calls
 * createCharacterCallBack only when the filtered name passes CommonTools.NameIsLegal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 创建角色界面
    /// </summary>
    internal class CreateCharacterFrame : GUIFrame
    {
        public delegate void CreateAccout();

        public delegate void SelectCharacterCallBack(int type);

        public delegate void CreateCharacterCallBack();

        public delegate void BackCallBack();

        /// <summary>
        /// These delegates are invoked without a null check, so the owner has to assign each one
        /// before its button can be pressed.
        /// </summary>
        public CreateAccout createAccout;

        public SelectCharacterCallBack selectCharacterCallBack;

        public CreateCharacterCallBack createCharacterCallBack;

        public BackCallBack backCallBack;

        private List<s_name_player_info.s_name_player_info_data> familymannames = new List<s_name_player_info.s_name_player_info_data>();
        private List<s_name_player_info.s_name_player_info_data> familywomennames = new List<s_name_player_info.s_name_player_info_data>();
        private List<s_name_player_info.s_name_player_info_data> mannames = new List<s_name_player_info.s_name_player_info_data>();
        private List<s_name_player_info.s_name_player_info_data> womannames = new List<s_name_player_info.s_name_player_info_data>();

        public static CreateCharacterFrame Instance = null;

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("CreateCharacter_Back", new GUIMgr.ButtonEvent(CreateCharacter_Back));
            App.game.guiMgr.RegisterEvent("CreateCharacter_Accout", new GUIMgr.ButtonEvent(CreateCharacter_Accout));
            App.game.guiMgr.RegisterEvent("CreateCharacter_Create", new GUIMgr.ButtonEvent(CreateCharacter_Create));
            App.game.guiMgr.RegisterEvent("CreateCharacter_Tap1", new GUIMgr.ButtonEvent(CreateCharacter_Tap1));
            App.game.guiMgr.RegisterEvent("CreateCharacter_Tap2", new GUIMgr.ButtonEvent(CreateCharacter_Tap2));
            App.game.guiMgr.RegisterEvent("CreateCharacter_Tap3", new GUIMgr.ButtonEvent(CreateCharacter_Tap3));
            App.game.guiMgr.RegisterEvent("CreateCharacter_Tap4", new GUIMgr.ButtonEvent(CreateCharacter_Tap4));
            App.game.guiMgr.RegisterEvent("CreateCharacter_AutoName", new GUIMgr.ButtonEvent(CreateCharacter_AutoName));
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Back");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Accout");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Create");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Tap1");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Tap2");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Tap3");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_Tap4");
            App.game.guiMgr.UnRegisterEvent("CreateCharacter_AutoName");
        }

        void CreateCharacter_Back(string msg)
        {
            backCallBack();
        }

        void CreateCharacter_Accout(string msg)
        {
            // The login flag is set and the dialog registered before its Instance is used. The
            // createAccout callback runs after the dialog is shown.
            LoginAndRegisterDialog.isLogin = true;
            App.game.guiMgr.RegisterFrame<LoginAndRegisterDialogFrame>("LoginAndRegisterDialog");
            LoginAndRegisterDialog.Instance.SetCurrentAccount(App.game.multiLangMgr.GetText("login_currentaccount", "type user current account."));
            App.game.guiMgr.ShowFrame("LoginAndRegisterDialog");
            createAccout();
        }

        void CreateCharacter_Create(string msg)
        {
            string nickname = CreateCharacter.Instance.NickName.value;
            // The filtered text is what gets validated. The callback does not receive it and only
            // the raw nickname is logged.
            string charaname = CommonTools.TextFilter(nickname);

            if (!CommonTools.NameIsLegal(charaname))
            {
                // An illegal name clears the input field and shows a tip, and no character is
                // created.
                CreateCharacter.Instance.NickName.value = string.Empty;
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(7400361));
                return;
            }

            createCharacterCallBack();
            Debuger.Log("CreateCharacter_Create : " + nickname);
        }

        void AddEffect(int tap)
        {
            // Spawns a new copy of the tab's effect prefab each time, parents it to that tab item
            // and resets its local position to the item's origin.
            GameObject particle = UnityEngine.Object.Instantiate(CreateCharacter.Instance.Effect[tap]) as GameObject;
            particle.transform.parent = CreateCharacter.Instance.uiTabGroup.Items[tap].transform;
            particle.transform.localPosition = Vector3.zero;
            particle.SetActive(true);
        }

        public override void Start()
        {
            base.Start();
            GetData();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// career is 1-based (1..4) and indexes both Introductions and the prop text arrays at
        /// career − 1. Every introduction is scaled to zero first, so only the chosen one is
        /// visible.
        /// </summary>
        public void SetCareerIntroduction(int career)
        {
            foreach (Transform introduction in CreateCharacter.Instance.Introductions)
            {
                introduction.localScale = Vector3.zero;
            }
            CreateCharacter.Instance.Introductions[career - 1].gameObject.SetActive(true);
            CreateCharacter.Instance.Introductions[career - 1].localScale = new Vector3(1f, 1f, 1f);
            // Only the chosen career's three property texts are filled in, from its own block of
            // text ids.
            switch (career)
            {
                case 1:
                    CreateCharacter.Instance.prop1[0].text = App.game.multiLangMgr.GetText(700545);
                    CreateCharacter.Instance.prop2[0].text = App.game.multiLangMgr.GetText(700546);
                    CreateCharacter.Instance.prop3[0].text = App.game.multiLangMgr.GetText(700547);
                    break;
                case 2:
                    CreateCharacter.Instance.prop1[1].text = App.game.multiLangMgr.GetText(700548);
                    CreateCharacter.Instance.prop2[1].text = App.game.multiLangMgr.GetText(700549);
                    CreateCharacter.Instance.prop3[1].text = App.game.multiLangMgr.GetText(700550);
                    break;
                case 3:
                    CreateCharacter.Instance.prop1[2].text = App.game.multiLangMgr.GetText(700551);
                    CreateCharacter.Instance.prop2[2].text = App.game.multiLangMgr.GetText(700552);
                    CreateCharacter.Instance.prop3[2].text = App.game.multiLangMgr.GetText(700553);
                    break;
                case 4:
                    CreateCharacter.Instance.prop1[3].text = App.game.multiLangMgr.GetText(700554);
                    CreateCharacter.Instance.prop2[3].text = App.game.multiLangMgr.GetText(700555);
                    CreateCharacter.Instance.prop3[3].text = App.game.multiLangMgr.GetText(700556);
                    break;
            }
        }

        public void CreateCharacter_Tap1(string msg)
        {
            Debuger.Log("CreateCharacter_Tap1");
            // This tab responds only when the role flow's roleState is 3. The other tabs have no
            // such check.
            if (App.game.gameStartFlow.getRoleFlow.roleState != 3) return;
            // The effect index is 0-based while the career passed on is 1-based, so tab 1 uses
            // effect 0 and career 1.
            AddEffect(0);
            // All tabs are locked once a career is picked, so none of them can be clicked again.
            LockAllTabs(true);
            selectCharacterCallBack(1);
            SetCareerIntroduction(1);
            SetAutoName();
        }

        public void CreateCharacter_Tap2(string msg)
        {
            Debuger.Log("CreateCharacter_Tap2");
            AddEffect(1);
            LockAllTabs(true);
            selectCharacterCallBack(2);
            SetCareerIntroduction(2);
            SetAutoName();
        }

        public void CreateCharacter_Tap3(string msg)
        {
            Debuger.Log("CreateCharacter_Tap3");
            AddEffect(2);
            LockAllTabs(true);
            selectCharacterCallBack(3);
            SetCareerIntroduction(3);
            SetAutoName();
        }

        public void CreateCharacter_Tap4(string msg)
        {
            Debuger.Log("CreateCharacter_Tap4");
            AddEffect(3);
            LockAllTabs(true);
            selectCharacterCallBack(4);
            SetCareerIntroduction(4);
            SetAutoName();
        }

        public void CreateCharacter_AutoName(string msg)
        {
            SetAutoName();
        }

        /// <summary>
        /// Passing true disables every tab item and passing false enables them all again.
        /// </summary>
        public void LockAllTabs(bool islock)
        {
            foreach (UITapGroupItem item in CreateCharacter.Instance.uiTabGroup.Items)
            {
                item.Enable(!islock);
            }
        }

        public void GetData()
        {
        }

        public void SetAutoName()
        {
        }

        /// <summary>
        /// Preselects a career without a click. index is 1-based, and the tab is checked, locked
        /// and introduced, but selectCharacterCallBack is not called.
        /// </summary>
        public void SetDef(int index)
        {
            AddEffect(index - 1);
            CreateCharacter.Instance.uiTabGroup.Items[index - 1].isChecked = true;
            LockAllTabs(true);
            
            SetCareerIntroduction(index);
            SetAutoName();
        }

        public void SetBack(bool isBack) {
            CreateCharacter.Instance.SetBack(isBack);
        }
    }
}
