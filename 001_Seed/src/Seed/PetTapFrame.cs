/*
 * Hosts the pet area's tab strip, registered as "WinTap". Start builds three or four tabs from
 * config, and the tabs switch among the pet, equipment synthesis, open-treasure, bag, defend and
 * degrade subframes. Each tab handler first closes the other subframes that guiMgr reports open,
 * then activates a tab index on WinTap.Instance and shows or requests its own content. Start shows
 * a connecting indicator and raises needInitPetMgr, which blocks WinTap_Pet until ShowSpecificType
 * clears it and opens the tab chosen by MsgPet.openPetType. Closing first steps back through
 * ReturnCount on PetFrame and PetDefendFrame. UnRegisteEvents also destroys PetMgr.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    class PetTapFrame : GUIFrame
    {
        #region 变量
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents.
        /// </summary>
        public static PetTapFrame Instance = null;

        /// <summary>
        /// SetCtrlBottom saves the panel's bottom value here and RecoverCtrlBottom restores it.
        /// Calling Recover before Set would write back the default 0.
        /// </summary>
        private float controllerBottomVal;
        
        /// <summary>
        /// While true, WinTap_Pet returns at once. Start sets it and ShowSpecificType clears it.
        /// </summary>
        private bool needInitPetMgr = true;
        #endregion

        #region 函数
        static public void Register()
        {
            App.game.guiMgr.RegisterFrame<PetTapFrame>("WinTap");
        }

        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WinTap", true);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WinTap_Close", this.WinTap_Close);
            // A generic close of "WinTap" runs the same back-step and teardown as the close
            // button.
            App.game.guiMgr.RegisterCloseEvent("WinTap", this.WinTap_Close);
            App.game.guiMgr.RegisterEvent("WinTap_Pet", this.WinTap_Pet);
            App.game.guiMgr.RegisterEvent("WinTap_PetEquipSynthesise", this.WinTap_PetEquipSynthesise);
            App.game.guiMgr.RegisterEvent("WinTap_PetOpenTreasure", this.WinTap_PetOpenTreasure);
            App.game.guiMgr.RegisterEvent("WinTap_PetBag", this.WinTap_PetBag);
            App.game.guiMgr.RegisterEvent("WinTap_PetDefend", this.WinTap_PetDefend);
            // The degrade tab closes the five other subframes, activates tab 3, and registers and
            // shows PetDegrade only when no instance exists, so repeated clicks do not register it
            // twice. Index 5 matches no case in RefreshTabEffect, so only effects 0 to 2 are
            // cleared.
            App.game.guiMgr.RegisterEvent("WinTap_PetDegrade", delegate(string e)
                {
                    if (App.game.guiMgr.getFrame("Pet") != null)
                    {
                        PetFrame.Instance.Pet_Close();
                    }
                    if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
                    {
                        PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
                    }
                    if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
                    {
                        PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
                    }
                    if (App.game.guiMgr.getFrame("PetBag") != null)
                    {
                        PetBagFrame.Instance.PetBag_Close();
                    }
                    if (App.game.guiMgr.getFrame("PetDefend") != null)
                    {
                        PetDefendFrame.Instance.PetDefend_Close();
                    }
                    WinTap.Instance.OnActive(3);
                    if (PetDegradeFrame.Instance == null)
                    {
                        PetDegradeFrame.Register();
                        App.game.guiMgr.ShowFrame("PetDegrade");
                    }
                    RefreshTabEffect(5);
                });
        }

        public override void UnRegisteEvents()
        {
            // PetMgr is destroyed whenever this frame's events are unregistered, before Instance
            // is cleared.
            PetMgr.DestoryPetMgr();

            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WinTap_Close");
            App.game.guiMgr.UnRegisterEvent("WinTap_Pet");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetEquipSynthesise");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetOpenTreasure");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetBag");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetDefend");
            // The inline degrade delegate was registered under this name, so removing it by name
            // unbinds it.
            App.game.guiMgr.UnRegisterEvent("WinTap_PetDegrade");
            App.game.guiMgr.UnRegisterCloseEvent("WinTap");
        }

        public override void Start()
        {
            base.Start();

            // The connecting indicator starts with empty text. The gate is raised again here so
            // WinTap_Pet waits for ShowSpecificType even on a reopened frame.
            ConnectingFrame.StartConnect(string.Empty);
            needInitPetMgr = true;
            //自定义创建
            Init();
        }

        public override void Update()
        {
            base.Update();
        }

        private void WinTap_Close(string msg)
        {
            // A pending ReturnCount turns close into a back step. With ReturnCount 2, the first
            // close drops it to 1 and refreshes the pet list, the second drops it to 0, and the
            // third closes PetFrame and continues the teardown.
            if (PetFrame.Instance != null)
            {
                if (PetFrame.Instance.ReturnCount > 0)
                {
                    PetFrame.Instance.ReturnCount--;
                    PetFrame.Instance.UpdatePetListInfo(false);
                    return;
                }
                else
                {
                    PetFrame.Instance.Pet_Close();
                }
            }

            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (PetDefendFrame.Instance != null)
            {
                // The defend frame gets the same back step, showing its book instead of closing
                // while ReturnCount is above 0.
                if (PetDefendFrame.Instance.ReturnCount > 0)
                {
                    PetDefendFrame.Instance.ReturnCount--;
                    PetDefendFrame.Instance.ShowBook();
                    return;
                }
                else
                {
                    PetDefendFrame.Instance.PetDefend_Close();
                }
            }

            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }

            // Only after every subframe is closed does the tab host close and unregister itself.
            // The "pet" menu count is then reset to 0.
            App.game.guiMgr.CloseFrame("WinTap");
            UnRegister();

            //IncluadMenuInfoNum  
            App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
        }

        public void Release()
        {
            // Goes through the same path as a close click, so a pending ReturnCount on either
            // subframe can stop it after a single back step.
            WinTap_Close(string.Empty);
        }

        private void WinTap_Pet(string msg)
        {
            if (needInitPetMgr == true)
            {
                return;
            }

            // Only Null, Normal and Train may open the pet tab here. Synthesise, OpenTreasure and
            // PetBag are handled in ShowSpecificType instead.
            if ((MsgPet.openPetType != MsgPet.OpenPetTypeE.Null)
               && (MsgPet.openPetType != MsgPet.OpenPetTypeE.Normal)
                && (MsgPet.openPetType != MsgPet.OpenPetTypeE.Train))
            {
                return;
            }

            WinTap.Instance.OnActive(0);

            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }

            // The pet frame is registered only when no instance exists. Both branches show it and
            // call StartInit, so reselecting the tab reinitialises it.
            if (PetFrame.Instance == null)
            {
                PetFrame.Register();
                App.game.guiMgr.ShowFrame("Pet");
                PetFrame.Instance.StartInit();
            }
            else
            {
                App.game.guiMgr.ShowFrame("Pet");
                PetFrame.Instance.StartInit();
            }

            if (MsgPet.openPetType == MsgPet.OpenPetTypeE.Train)
            {
                // A Train request opens the culture view right after init. The type is reset to
                // Null afterwards on every path.
                PetFrame.Instance.OpenCulture();
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }

            MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;

            RefreshTabEffect(0);
        }

        private void WinTap_PetEquipSynthesise(string msg)
        {
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }

            // Synthesis uses tab index 1 and registers its frame only if none exists.
            WinTap.Instance.OnActive(1);
            if (PetEquipSynthesiseFrame.Instance == null)
            {
                PetEquipSynthesiseFrame.Register();
                App.game.guiMgr.ShowFrame("PetEquipSynthesise");
            }
            RefreshTabEffect(1);
        }

        private void WinTap_PetOpenTreasure(string msg)
        {
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }

            WinTap.Instance.OnActive(2);
            // This tab opens no frame directly. It sends a find-lucky request of the PetActivity
            // type, while the other handlers detect "PetOpenTreasure" through getFrame.
            MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetActivity);

            RefreshTabEffect(2);
        }

        private void WinTap_PetBag(string msg)
        {
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }

            WinTap.Instance.OnActive(2);
            // The bag frame is registered and shown only when PetBagFrame.Instance is null.
            if (PetBagFrame.Instance == null)
            {
                PetBagFrame.Register();
                App.game.guiMgr.ShowFrame("PetBag");
            }
            RefreshTabEffect(3);
        }

        private void WinTap_PetDefend(string msg)
        {
            // The unlock level comes from config, and int.Parse throws if that value is not an
            // integer. For example, a level of 30 against a player at 25 shows the hint with "30"
            // and returns before anything is closed.
            int needlockLevel = int.Parse(SysDef.GetConfig("open_pet_defend_lv"));
            if (needlockLevel > App.game.localUserData.Level)
            {
                string hintText = App.game.multiLangMgr.GetText("hint_open_pet_defend", needlockLevel.ToString());
                ObtainTipsFrame.AddStringTip(hintText);
                return;
            }
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }

            WinTap.Instance.OnActive(4);

            if (PetDefendFrame.Instance == null)
            {
                PetDefendFrame.Register();
                App.game.guiMgr.ShowFrame("PetDefend");
            }
            RefreshTabEffect(4);
        }

        private void Init()
        {
            int btnCount = 0;
            // A pet_defend_see value of 0 gives three tabs and any other integer gives four. The
            // four arrays below are indexed in parallel, so the defend tab is always last and
            // appears only when the count is 4.
            if (int.Parse(SysDef.GetConfig("pet_defend_see")) == 0)
            {
                btnCount = 3;
            }
            else
            {
                btnCount = 4;
            }

            //创建标签按钮,并为其赋文本id
            WinTap.Instance.CreateItem(btnCount);

            //创建时更改对应标签文本
            string[] guiNames = { "tapPet", "tapPetEquipSynthesise", "tapPetBag", "tapPetDefend" };
            string[] tabNames = { "pet", "pet_equip_synthesise", "pet_bag", "pet_defend" };
            string[] eventNames = { "WinTap_Pet", "WinTap_PetEquipSynthesise", "WinTap_PetBag", "WinTap_PetDefend" };
            string[] iconTexts = { "left_tab_icon_hb", "left_tab_icon_fbhc", "left_tab_icon_tz", "left_tab_icon_shts" };
            // Only the defend tab has an unlock-level key. An empty entry means level 0, which
            // never locks.
            string[] levelTexts = { string.Empty, string.Empty, string.Empty, "open_pet_defend_lv" };
            UIWinTapItem tapItem = null;
            string showText = string.Empty;
            int levelNum = 0;
            for (int i = 0; i < btnCount; i++)
            {
                //按钮名字
                tapItem = WinTap.Instance.GetTapItem(i);
                tapItem.name = guiNames[i];

                showText = App.game.multiLangMgr.GetText(tabNames[i]);

                //读条目文件判断是否满足解锁等级
                if (string.IsNullOrEmpty(levelTexts[i]) == false)
                {
                    levelNum = int.Parse(SysDef.GetConfig(levelTexts[i]));
                }
                else
                {
                    levelNum = 0;
                }

                // A locked tab shows the unlock-level text, and its label is cleared. levelNum is
                // still passed to SetTapItemInfo.
                if (levelNum > App.game.localUserData.Level)
                {
                    string needLvText = App.game.multiLangMgr.GetText("level_open_lock", levelNum.ToString());
                    WinTap.Instance.SetLock(i, true, needLvText);
                    showText = string.Empty;
                }
                else
                {
                    WinTap.Instance.SetLock(i, false, string.Empty);
                }

                WinTap.Instance.SetTapItemInfo(i, eventNames[i], showText, iconTexts[i], levelNum);
                WinTap.Instance.SetEffect(i, false);
            }

            //默认激活(该界面默认需要激活主界面按钮，子tip才会刷新)
            if (btnCount > 0)
            {
                // At Start, needInitPetMgr is still true, so this call returns immediately. The
                // actual first tab is opened later by ShowSpecificType.
                WinTap_Pet(string.Empty);
            }
        }

        public void SetCtrlBottom()
        {
            controllerBottomVal = WinTap.Instance.winTapItems.PanelCtrl.bottom;
            // The current bottom value is saved before the panel is zeroed, so RecoverCtrlBottom
            // can undo it.
            WinTap.Instance.winTapItems.PanelCtrl.bottom = 0.0f;
        }
        public void RecoverCtrlBottom()
        {
            WinTap.Instance.winTapItems.PanelCtrl.bottom = controllerBottomVal;
        }

        public void ShowSpecificType()
        {
            // Clears the gate first so the WinTap_Pet call below is not blocked.
            needInitPetMgr = false;

            if (MsgPet.openPetType == MsgPet.OpenPetTypeE.Synthesise)
            {
                WinTap_PetEquipSynthesise(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else if (MsgPet.openPetType == MsgPet.OpenPetTypeE.OpenTreasure)
            {
                WinTap_PetOpenTreasure(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else if (MsgPet.openPetType == MsgPet.OpenPetTypeE.PetBag)
            {
                WinTap_PetBag(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else
            {
                // Any other type lands here. Values other than Null, Normal and Train make
                // WinTap_Pet return early, so no tab opens, yet the type is still reset to Null.
                WinTap_Pet(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
        }

        /// <summary>
        /// Turns off effects 0 to 2 first. Click indices 0, 1 and 3 then scan the bag, while
        /// indices 2, 4 and 5 only clear.
        /// </summary>
        public void RefreshTabEffect(int clickIndex)
        {
            //初始标签
            WinTap.Instance.SetEffect(0, false);
            WinTap.Instance.SetEffect(1, false);
            WinTap.Instance.SetEffect(2, false);
            switch (clickIndex)
            {
                case 0:
                case 1:
                case 3:
                    //读取item_info中所有萌宠道具
                    BagInfo itemData = null;
                    List<s_pet_info_info.s_pet_info_info_data> data = null;
                    int itemCount = BagMgr.Instance.GetItemsCount();
                    bool isPetItem = false;
                    int ownCount = App.game.localUserData.owePetId.Count;
                    int followedPetId = 0;
                    int i = 0;
                    for (i = 0; i < itemCount; i++)
                    {
                        itemData = BagMgr.Instance.GetItemByIndex(i);
                        
                        if (itemData.bigtype == 5)
                        {
                            isPetItem = false;
                            data = s_pet_info_info.GetDataByQuery(new string[] { "decompose_itemid" }, new string[] { "==" }, new string[] { itemData.itemId.ToString() });
                            if (data.Count > 0)
                            {
                                for (int petIndex = 0; petIndex < ownCount; petIndex++)
                                {
                                    followedPetId = App.game.localUserData.owePetId[petIndex];
                                    if (followedPetId == data[0].type)
                                    {
                                        isPetItem = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // The outer loop has no break, so after the scan i equals itemCount, which is
                    // 0 for an empty bag, and effect 2 is turned off.
                    if (i == itemCount)
                    {
                        WinTap.Instance.SetEffect(2, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs the same bag scan as RefreshTabEffect but leaves effects 0 and 1 alone, changing
        /// only effect 2.
        /// </summary>
        public void RefreshBagPetEffect()
        {
            //读取item_info中所有萌宠道具
            BagInfo itemData = null;
            List<s_pet_info_info.s_pet_info_info_data> data = null;
            int itemCount = BagMgr.Instance.GetItemsCount();
            bool isPetItem = false;
            int ownCount = App.game.localUserData.owePetId.Count;
            int followedPetId = 0;
            int i = 0;
            for (i = 0; i < itemCount; i++)
            {
                itemData = BagMgr.Instance.GetItemByIndex(i);

                if (itemData.bigtype == 5)
                {
                    isPetItem = false;
                    data = s_pet_info_info.GetDataByQuery(new string[] { "decompose_itemid" }, new string[] { "==" }, new string[] { itemData.itemId.ToString() });
                    if (data.Count > 0)
                    {
                        for (int petIndex = 0; petIndex < ownCount; petIndex++)
                        {
                            followedPetId = App.game.localUserData.owePetId[petIndex];
                            if (followedPetId == data[0].type)
                            {
                                isPetItem = true;
                                break;
                            }
                        }
                    }
                }
            }

            // After the full scan, i equals itemCount, so effect 2 is turned off here as well.
            if (i == itemCount)
            {
                WinTap.Instance.SetEffect(2, false);
            }
        }
        #endregion
    }
}
