/*
 * Runs the treasure draw screen. Each GUI event name is mapped to a handler, and each draw handler
 * calls MsgGift.SendReceiveNormalLucky with one of four activity ids, plus flags for a ten-draw
 * and for ticket use. Start requests the Lucky extra data. Init takes a gift.ExtraDataListResponse
 * and sets the free-draw countdowns. It picks the four ids by player level, fills the cost labels
 * and builds the pet and equipment showcase lists. Every frame, AutoShow ticks the countdowns and
 * rotates the showcase of the active tab. Showcase models are rebuilt on each change, parented
 * under the JPTreasure view's model roots and destroyed on unregister.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;
using DG.Tweening;

namespace Seed
{
    /// <summary>
    /// GUI frame registered under the name "JPTreasure". The widgets it updates belong to the
    /// JPTreasure view singleton, reached through JPTreasure.Instance.
    /// </summary>
    class JPTreasureFrame : GUIFrame
    {
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents. AutoShow, Init, the draw handlers
        /// and the arrow methods reach fields through this rather than this, so they rely on it
        /// being set.
        /// </summary>
        public static JPTreasureFrame Instance = null;

        //宠物魔钻id
        private int treasurePetDiamondId = 0;
        //宠物魔石id
        private int treasurePetResId = 0;
        //装备魔钻id
        private int treasureEquipDiamondId = 0;
        //装备魔石id
        private int treasureEquipResId = 0;

        /// <summary>
        /// Pet item ids for the showcase, one per category 1 entry read by Init. curPetIndex
        /// indexes into it and the view's point indicators are created from its Count.
        /// </summary>
        private List<int> petList = new List<int>();
        /// <summary>
        /// Equipment item ids for the showcase, one per category 2 entry. Each id is picked from
        /// that entry's item_id array by the player's Career.
        /// </summary>
        private List<int> equipList = new List<int>();
        private int petIndex = 0;
        private int equipIndex = 0;
        /// <summary>
        /// The pet model currently on display. UpdatePetModel replaces it, UnRegisteEvents destroys
        /// it, and PetControl rotates it.
        /// </summary>
        public Model pet = null;
        /// <summary>
        /// The avatar shown on the equipment tab. UpdateEquip and UpdateFashion rebuild it,
        /// EquipModelControl rotates it, and UnRegisteEvents destroys it.
        /// </summary>
        public Model charactor;
        /// <summary>
        /// Starts at -1, meaning no tab has been chosen yet; 0 is the pet tab, 1 the equipment tab
        /// and 2 the Jinshi tab. The Set*Tap methods return early when the requested value is
        /// already current.
        /// </summary>
        private int curTap = -1;//当前页卡
        private int curPetIndex = 0;
        private int curEquipIndex = 0;
        /// <summary>
        /// Seconds between automatic pet showcase changes. Init overwrites the default of 10 with
        /// each category 1 entry's intervals value, so the last such entry wins.
        /// </summary>
        private float petTime = 10.0f;
        /// <summary>
        /// Countdown to the next pet rotation. AutoShow only ticks it while it is positive, so it
        /// stays at 0 and rotation is off until Init sets it from the data.
        /// </summary>
        private float petDelTime = 0.0f;
        /// <summary>
        /// Equipment counterpart of petTime, overwritten by each category 2 entry in Init.
        /// </summary>
        private float equipTime = 10.0f;
        /// <summary>
        /// Equipment counterpart of petDelTime; it stays at 0, with no rotation, until Init sets
        /// it.
        /// </summary>
        private float equipDelTime = 0.0f;
        /// <summary>
        /// Set by JPTreasure_TicketShow just before it re-sends the ticket query. It is not read
        /// anywhere in this class.
        /// </summary>
        public bool openTicket = false;
        /// <summary>
        /// When true, Init forces both free-draw flags on the view to false after reading the lucky
        /// timers.
        /// </summary>
        public bool isGuide = false;
        /// <summary>
        /// Seconds left until the free pet draw. Init seeds it from the lucky entry of type 5 and
        /// AutoShow counts it down to 0.
        /// </summary>
        public float petFreeTime = 0.0f;
        /// <summary>
        /// Seconds left until the free equipment draw. Init seeds it from the lucky entry of type
        /// 3.
        /// </summary>
        public float equipFreeTime = 0.0f;

        /// <summary>
        /// Registers the frame with the GUI manager and immediately sends the ticket query, so the
        /// ticket data is requested each time the screen is registered.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<JPTreasureFrame>("JPTreasure");
            MsgUserInfo.SendFindTicket();
        }

        /// <summary>
        /// Called by Close after the frame has been closed through CloseFrame.
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("JPTreasure");
        }

        /// <summary>
        /// Publishes this frame as Instance and maps each event name to its handler. Each name here
        /// must be removed in UnRegisteEvents with identical spelling. It also hooks the drag
        /// callbacks of the view's two model roots so that dragging rotates the displayed models.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("JPTreasure_Show", JPTreasure_Show);
            App.game.guiMgr.RegisterEvent("JPTreasure_Ask", JPTreasure_Ask);
            App.game.guiMgr.RegisterEvent("JPTreasure_Back", JPTreasure_Back);
            App.game.guiMgr.RegisterEvent("JPTreasure_Recharge", JPTreasure_Recharge);
            App.game.guiMgr.RegisterEvent("JPTreasure_Pet", JPTreasure_Pet);
            App.game.guiMgr.RegisterEvent("JPTreasure_Equip", JPTreasure_Equip);
            App.game.guiMgr.RegisterEvent("JPTreasure_Jinshi", JPTreasure_Jinshi);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetLeft", JPTreasure_PetLeft);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetRight", JPTreasure_PetRight);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetOneDiamondTreasure", JPTreasure_PetOneDiamondTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetTenDiamondTreasure", JPTreasure_PetTenDiamondTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipJinshiOneTreasure", JPTreasure_EquipJinshiOneTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipJinshiTenTreasure", JPTreasure_EquipJinshiTenTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetJinshiOneTreasure", JPTreasure_PetJinshiOneTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetJinshiTenTreasure", JPTreasure_PetJinshiTenTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipTenDiamondTreasure", JPTreasure_EquipTenDiamondTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipOneDiamondTreasure", JPTreasure_EquipOneDiamondTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipLeft", JPTreasure_EquipLeft);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipRight", JPTreasure_EquipRight);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipOneTicketTreasure", JPTreasure_EquipOneTicketTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetOneTicketTreasure", JPTreasure_PetOneTicketTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_EquipOneFreeTreasure", JPTreasure_EquipOneFreeTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_PetOneFreeTreasure", JPTreasure_PetOneFreeTreasure);
            App.game.guiMgr.RegisterEvent("JPTreasure_TicketShow", JPTreasure_TicketShow);

            // Drag deltas on the pet root reach PetControl, and those on the equipment root reach
            // EquipModelControl.
            JPTreasure.Instance.petModel.GetComponent<PetModelControl>().ModelControl = PetControl;
            JPTreasure.Instance.equipModel.GetComponent<ProfileModelControl>().ModelControl = EquipModelControl;
        }

        /// <summary>
        /// Clears Instance and destroys both showcase models through the resource manager. The
        /// fields are nulled afterwards so they are not destroyed twice. It then drops every event
        /// name registered in RegisterEvents.
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            if (pet != null)
            {
                App.game.resMgr.Destory(pet.baseModel.gameObject, true, true);
                pet = null;
            }
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject, true, true);
                charactor = null;
            }

            App.game.guiMgr.UnRegisterEvent("JPTreasure_Show");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_Ask");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_Back");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_Recharge");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_Pet");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_Equip");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_Jinshi");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetLeft");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetRight");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetOneDiamondTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetTenDiamondTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipJinshiOneTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipJinshiTenTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetJinshiOneTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetJinshiTenTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipTenDiamondTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipOneDiamondTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipLeft");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipRight");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipOneTicketTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetOneTicketTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_EquipOneFreeTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_PetOneFreeTreasure");
            App.game.guiMgr.UnRegisterEvent("JPTreasure_TicketShow");
        }

        /// <summary>
        /// After the base setup, asks the server for the Lucky extra data.
        /// </summary>
        public override void Start()
        {
            base.Start();
            MsgGift.SendExtraData(gift.ExtraDataType.Lucky);
        }

        /// <summary>
        /// Ticks the free-draw countdowns and the showcase rotation once per frame through
        /// AutoShow.
        /// </summary>
        public override void Update()
        {
            base.Update();

            AutoShow();
        }

        private void AutoShow()
        {
            // Free pet draw countdown. Each frame it subtracts deltaTime and redraws the label,
            // passing FormatTime the seconds truncated to int; for example, 65.7 s becomes 65.
            // Once the value drops below zero it is clamped to 0 and the label is emptied, so this
            // branch stops running.
            if (Instance.petFreeTime > 0.0f)
            {
                Instance.petFreeTime -= Time.deltaTime;

                JPTreasure.Instance.SetPetFreeTime(
                 App.game.multiLangMgr.GetText(
                 300090,
                 CommonTools.FormatTime((int)Instance.petFreeTime)));

                // The label just drawn used the negative remainder, so clearing it here replaces
                // that last text.
                if (Instance.petFreeTime < 0.0f)
                {
                    Instance.petFreeTime = 0.0f;
                    JPTreasure.Instance.SetPetFreeTime(string.Empty);
                }
            }
            // Equipment countdown, handled the same way as the pet one.
            if (Instance.equipFreeTime > 0.0f)
            {
                Instance.equipFreeTime -= Time.deltaTime;

                JPTreasure.Instance.SetEquipFreeTime(
                    App.game.multiLangMgr.GetText(
                    300090,
                    CommonTools.FormatTime((int)Instance.equipFreeTime)));

                if (Instance.equipFreeTime < 0.0f)
                {
                    Instance.equipFreeTime = 0.0f;
                    JPTreasure.Instance.SetEquipFreeTime(string.Empty);
                }
            }

            // Only the active tab's showcase rotates. The other tab's countdown is frozen until
            // the user switches to it.
            if (curTap == 0)
            {
                if (petDelTime > 0.0f)
                {
                    petDelTime -= Time.deltaTime;
                    // When the timer expires, the index steps to the next entry and wraps to 0
                    // past the end; for example, with 3 pets index 2 goes to 0. The model is only
                    // rebuilt when there is more than one entry, and the timer then restarts at
                    // the full interval.
                    if (petDelTime < 0.0f)
                    {
                        Instance.curPetIndex++;
                        if (Instance.curPetIndex >= petList.Count)
                        {
                            Instance.curPetIndex = 0;
                        }

                        if (petList.Count > 1)
                        {
                            ShowPetModel(Instance.curPetIndex);
                        }
                        petDelTime = petTime;
                    }
                }
            }
            else if (curTap == 1)
            {
                if (equipDelTime > 0.0f)
                {
                    equipDelTime -= Time.deltaTime;
                    // Same expiry rule as the pet tab: advance, wrap at equipList.Count, rebuild
                    // only if more than one entry, then restart the interval.
                    if (equipDelTime < 0.0f)
                    {
                        Instance.curEquipIndex++;
                        if (Instance.curEquipIndex >= equipList.Count)
                        {
                            Instance.curEquipIndex = 0;
                        }
                        if (equipList.Count > 1)
                        {
                            ShowEquipModel(Instance.curEquipIndex);
                        }
                        equipDelTime = equipTime;
                    }
                }
            }
        }

        /// <summary>
        /// Flags the ticket request in openTicket and then re-sends the ticket query.
        /// </summary>
        private void JPTreasure_TicketShow(string msg)
        {
            Instance.openTicket = true;
            MsgUserInfo.SendFindTicket();
        }

        /// <summary>
        /// Opens JPTreasureShowFrame and initialises it with curTap, which is still -1 if no tab
        /// has been chosen.
        /// </summary>
        private void JPTreasure_Show(string msg)
        {
            JPTreasureShowFrame.Register();
            JPTreasureShowFrame.Instance.Init(curTap);
        }

        private void JPTreasure_Ask(string msg)
        {
        }

        private void JPTreasure_Back(string msg)
        {
            Close();
        }

        /// <summary>
        /// Requests the first recharge list and then closes this treasure frame.
        /// </summary>
        private void JPTreasure_Recharge(string msg)
        {
            MsgPayment.RequestFirstRechargeList();
            Close();
        }

        private void JPTreasure_Pet(string msg)
        {
            SetPetTap();
        }

        private void JPTreasure_Equip(string msg)
        {
            SetEquipTap();
        }

        private void JPTreasure_Jinshi(string msg)
        {
            SetJingshiTap();
        }

        private void JPTreasure_PetLeft(string msg)
        {
            PetLeft();
        }

        private void JPTreasure_PetRight(string msg)
        {
            PetRight();
        }

        /// <summary>
        /// Sends a single draw without ticket on the equipment diamond id. It clears equipFree on
        /// the view straight away, without waiting for a reply.
        /// </summary>
        private void JPTreasure_EquipOneFreeTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasureEquipDiamondId, false, false);
            JPTreasure.Instance.equipFree = false;
        }

        /// <summary>
        /// Pet counterpart of the free equipment draw: a single draw on the pet diamond id, with
        /// petFree cleared at once.
        /// </summary>
        private void JPTreasure_PetOneFreeTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasurePetDiamondId, false, false);
            JPTreasure.Instance.petFree = false;
        }

        /// <summary>
        /// Same single draw on the pet diamond id, but with the third argument true, which marks it
        /// as a ticket draw.
        /// </summary>
        private void JPTreasure_PetOneTicketTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasurePetDiamondId, false, true);
        }

        /// <summary>
        /// Single ticket draw on the equipment diamond id.
        /// </summary>
        private void JPTreasure_EquipOneTicketTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasureEquipDiamondId, false, true);
        }

        /// <summary>
        /// Compares the one-draw cost shown on the label, parsed as an int, with blue plus red
        /// diamonds. For example, a label of 300 with 200 blue and 50 red gives 300 &gt; 250, so
        /// the recharge tip shows and nothing is sent. The label must hold a plain integer for
        /// int.Parse to succeed.
        /// </summary>
        private void JPTreasure_PetOneDiamondTreasure(string msg)
        {
            if (int.Parse(JPTreasure.Instance.petOneDiamondLabel.text) > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red)
            {
                CommonBuyFrame.ShowTips(
                    App.game.multiLangMgr.GetText(21000263),
                    App.game.multiLangMgr.GetText(21000268),
                    "recharge");
                return;
            }
            MsgGift.SendReceiveNormalLucky(Instance.treasurePetDiamondId, false, false);
        }

        /// <summary>
        /// Same balance check as the one-draw handler but against the ten-draw label, then sends
        /// with the ten-draw flag set.
        /// </summary>
        private void JPTreasure_PetTenDiamondTreasure(string msg)
        {
            if (int.Parse(JPTreasure.Instance.petTenDiamondLabel.text) > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red)
            {
                CommonBuyFrame.ShowTips(
                    App.game.multiLangMgr.GetText(21000263),
                    App.game.multiLangMgr.GetText(21000268),
                    "recharge");
                return;
            }
            MsgGift.SendReceiveNormalLucky(Instance.treasurePetDiamondId, true, false);
        }

        /// <summary>
        /// The Jinshi draws send directly, with no local balance check; this one is a single draw
        /// on the equipment res id.
        /// </summary>
        private void JPTreasure_EquipJinshiOneTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasureEquipResId, false, false);
        }

        /// <summary>
        /// Ten-draw on the equipment res id.
        /// </summary>
        private void JPTreasure_EquipJinshiTenTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasureEquipResId, true, false);
        }

        /// <summary>
        /// Single draw on the pet res id.
        /// </summary>
        private void JPTreasure_PetJinshiOneTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasurePetResId, false, false);
        }

        /// <summary>
        /// Ten-draw on the pet res id.
        /// </summary>
        private void JPTreasure_PetJinshiTenTreasure(string msg)
        {
            MsgGift.SendReceiveNormalLucky(Instance.treasurePetResId, true, false);
        }

        /// <summary>
        /// Ten-draw on the equipment diamond id, sent only if the ten-draw label cost fits within
        /// blue plus red diamonds.
        /// </summary>
        private void JPTreasure_EquipTenDiamondTreasure(string msg)
        {
            if (int.Parse(JPTreasure.Instance.equipTenDiamondLabel.text) > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red)
            {
                CommonBuyFrame.ShowTips(
                    App.game.multiLangMgr.GetText(21000263),
                    App.game.multiLangMgr.GetText(21000268),
                    "recharge");
                return;
            }
            MsgGift.SendReceiveNormalLucky(Instance.treasureEquipDiamondId, true, false);
        }

        /// <summary>
        /// Single draw on the equipment diamond id, with the same label-versus-balance check before
        /// sending.
        /// </summary>
        private void JPTreasure_EquipOneDiamondTreasure(string msg)
        {
            if (int.Parse(JPTreasure.Instance.equipOneDiamondLabel.text) > App.game.localUserData.Diaminds_Blue + App.game.localUserData.Diaminds_Red)
            {
                CommonBuyFrame.ShowTips(
                    App.game.multiLangMgr.GetText(21000263),
                    App.game.multiLangMgr.GetText(21000268),
                    "recharge");
                return;
            }

            MsgGift.SendReceiveNormalLucky(Instance.treasureEquipDiamondId, false, false);
        }

        private void JPTreasure_EquipLeft(string msg)
        {
            EquipLeft();
        }

        private void JPTreasure_EquipRight(string msg)
        {
            EquipRight();
        }


        /// <summary>
        /// Steps back one entry and wraps from 0 to the last index; for example, with 4 entries 0
        /// becomes 3. With an empty list the index becomes -1, and ShowEquipModel returns before
        /// using it.
        /// </summary>
        public void EquipLeft()
        {
            if (Instance.curEquipIndex > 0)
            {
                Instance.curEquipIndex--;
            }
            else
            {
                Instance.curEquipIndex = equipList.Count - 1;
            }
            ShowEquipModel(Instance.curEquipIndex);
        }

        /// <summary>
        /// Steps forward one entry and wraps from the last index to 0; for example, with 3 entries
        /// 2 becomes 0.
        /// </summary>
        public void EquipRight()
        {
            if (Instance.curEquipIndex < equipList.Count - 1)
            {
                Instance.curEquipIndex++;
            }
            else
            {
                Instance.curEquipIndex = 0;
            }
            ShowEquipModel(Instance.curEquipIndex);
        }

        /// <summary>
        /// Pet counterpart of EquipLeft, wrapping from 0 to petList.Count - 1.
        /// </summary>
        public void PetLeft()
        {
            if (Instance.curPetIndex > 0)
            {
                Instance.curPetIndex--;
            }
            else
            {
                Instance.curPetIndex = petList.Count - 1;
            }
            ShowPetModel(Instance.curPetIndex);
        }

        /// <summary>
        /// Pet counterpart of EquipRight, wrapping from the last index back to 0.
        /// </summary>
        public void PetRight()
        {
            if (Instance.curPetIndex < petList.Count - 1)
            {
                Instance.curPetIndex++;
            }
            else
            {
                Instance.curPetIndex = 0;
            }
            ShowPetModel(Instance.curPetIndex);
        }

        /// <summary>
        /// Closes the frame through the GUI manager and then unregisters it, which in turn runs
        /// UnRegisteEvents.
        /// </summary>
        public void Close()
        {
            App.game.guiMgr.CloseFrame("JPTreasure");
            UnRegister();
        }

        /// <summary>
        /// Switches the view to the pet tab and records 0 in curTap. It restarts the looping breath
        /// animation on any existing pet model, then rebuilds the model at curPetIndex so the tab
        /// resumes where rotation left off.
        /// </summary>
        public void SetPetTap()
        {
            if (Instance.curTap == 0)
            {
                return;
            }

            JPTreasure.Instance.ChangeTap(JPTreasure.TreasureType.PETTREASURE);
            Instance.curTap = 0;
            
            if (pet != null)
            {
                pet.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                pet.baseModel.GetComponent<Animation>().CrossFade("breath");
            }

            if (petList.Count > 0)
            {
                ShowPetModel(Instance.curPetIndex);
            }
        }

        /// <summary>
        /// Equipment counterpart of SetPetTap. It records 1, restarts the character's breath loop
        /// and shows the entry at curEquipIndex.
        /// </summary>
        public void SetEquipTap()
        {
            if (Instance.curTap == 1)
            {
                return;
            }

            JPTreasure.Instance.ChangeTap(JPTreasure.TreasureType.EQUIPTREASURE);
            Instance.curTap = 1;
            if (charactor != null)
            {
                charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            }
            if (equipList.Count > 0)
            {
                ShowEquipModel(Instance.curEquipIndex);
            }
        }

        /// <summary>
        /// The Jinshi tab only switches the view and records 2. It has no showcase model or
        /// rotation.
        /// </summary>
        public void SetJingshiTap()
        {
            if (Instance.curTap == 2)
            {
                return;
            }
            JPTreasure.Instance.ChangeTap(JPTreasure.TreasureType.JINSHITREASURE);
            Instance.curTap = 2;
        }

        /// <summary>
        /// Fills the whole screen from the server response. It sets the free flags and countdowns,
        /// then the balances, then the four activity ids and their costs. Last it builds the
        /// showcase lists and closes the connecting indicator. The list loop adds to petList and
        /// equipList without clearing them, so a second call appends to the previous entries.
        /// </summary>
        public void Init(gift.ExtraDataListResponse dataMsg)
        {
            // Both draws default to free; only a lucky entry with a positive value turns one off.
            JPTreasure.Instance.equipFree = true;
            JPTreasure.Instance.petFree = true;
            foreach (gift.ExtraDataListResponse.GiftLucky lucky in dataMsg.lucky)
            {
                // A positive value is the remaining wait in seconds, so the free draw is off,
                // while zero or less marks it free. The value also seeds the countdown that
                // AutoShow ticks.
                if (lucky.type == 3)
                {
                    if (lucky.value > 0)
                    {
                        JPTreasure.Instance.equipFree = false;
                    }
                    else
                    {
                        JPTreasure.Instance.equipFree = true;
                    }
                    Instance.equipFreeTime = lucky.value;
                }
                else if (lucky.type == 5)
                {
                    if (lucky.value > 0)
                    {
                        JPTreasure.Instance.petFree = false;
                    }
                    else
                    {
                        JPTreasure.Instance.petFree = true;
                    }

                    Instance.petFreeTime = lucky.value;
                }
            }

            // In guide mode neither free draw is offered, whatever the server's timers say.
            if (Instance.isGuide)
            {
                JPTreasure.Instance.equipFree = false;
                JPTreasure.Instance.petFree = false;
            }

            //UI显示数据
            UpdateUseInfo();

            // Scans ids 1 to dataCount of the activity table. For each of types 6, 3, 4 and 5 it
            // keeps the id of a row whose level range contains the player's level, with both
            // bounds inclusive. If several rows match, the later id wins; a type with no match
            // leaves its field at its previous value.
            int dataCount = s_treasure_huodong_info.GetDataCount();
            s_treasure_huodong_info.s_treasure_huodong_info_data data = null;
            for (int i = 0; i < dataCount; i++)
            {
                data = s_treasure_huodong_info.GetDataById(i + 1);
                if (data != null)
                {
                    if (data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == 6)
                    {
                        Instance.treasurePetResId = i + 1;
                    }

                    if (data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == 3)
                    {
                        Instance.treasureEquipDiamondId = i + 1;
                    }

                     if (data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == 4)
                    {
                        Instance.treasureEquipResId = i + 1;
                    }

                     if (data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level && data.type == 5)
                    {
                        Instance.treasurePetDiamondId = i + 1;
                    }
                }    
            }

            // Each chosen row's one_bluediamond and ten_bluediamond fill the one- and ten-draw
            // cost labels. The diamond draw handlers later parse those labels for their balance
            // checks.
            data = s_treasure_huodong_info.GetDataById(Instance.treasurePetResId);
            JPTreasure.Instance.SetPetResCost(data.one_bluediamond, data.ten_bluediamond);

            data = s_treasure_huodong_info.GetDataById(Instance.treasurePetDiamondId);
            JPTreasure.Instance.SetPetDiamondCost(data.one_bluediamond, data.ten_bluediamond);

            data = s_treasure_huodong_info.GetDataById(Instance.treasureEquipResId);
            JPTreasure.Instance.SetEquipResCost(data.one_bluediamond, data.ten_bluediamond);

            data = s_treasure_huodong_info.GetDataById(Instance.treasureEquipDiamondId);
            JPTreasure.Instance.SetEquipDiamondCost(data.one_bluediamond, data.ten_bluediamond);

            JPTreasure.Instance.SetPetTexture("treasure_shishen");

            JPTreasure.Instance.SetEquipTexture("treasure_equip");

            // Each item in datas is a JSON string. Category 1 adds one pet item id. Category 2
            // picks, from its item_id array, the element for the player's Career, so Career 1
            // reads index 0. Every entry also overwrites its tab's interval and restarts that
            // countdown.
            if (dataMsg.datas.Count > 0)
            {
                for (int i = 0; i < dataMsg.datas.Count; i++)
                {
                    JSONObject json = JSONObject.Parse((string)dataMsg.datas[i]);
                    Debuger.LogError(json);
                    int category = (int)json.GetNumberOrStr("category");
                    if (category == 1)
                    {
                        int itemId = (int)json.GetNumberOrStr("item_id");
                        petList.Add(itemId);
                        petTime = (float)json.GetNumberOrStr("intervals");
                        petDelTime = petTime;
                    }
                    else if (category == 2)
                    {
                        equipTime = (float)json.GetNumberOrStr("intervals");
                        equipDelTime = equipTime;
                        JSONArray itemId = json.GetArray("item_id");
                        int index = int.Parse(itemId[App.game.localUserData.Career - 1].Str);
                        equipList.Add(index);
                    }
                }

                // Creates one point indicator per showcase entry; ShowPetModel and ShowEquipModel
                // later highlight the current one.
                JPTreasure.Instance.CreatePetPointItems(petList.Count);
                JPTreasure.Instance.CreateEquipPointItems(equipList.Count);


                // Shows the first entry only if a tab is already active. Otherwise the first
                // SetPetTap or SetEquipTap call shows the entry at the saved index.
                if (Instance.curTap == 0)
                {
                    ShowPetModel(0);
                }
                else if (Instance.curTap == 1)
                {
                    ShowEquipModel(0);
                }
            }
            // Runs whether or not datas had entries, so the connecting indicator always ends here.
            ConnectingFrame.EndConnect();
        }
        /// <summary>
        /// Looks up the pet row for the id at index and shows its rarity as stars. The name comes
        /// from the first evolution row whose pet_id matches. It then rebuilds the 3D model and
        /// highlights the matching point indicator. Callers keep index inside petList by wrapping
        /// it first.
        /// </summary>
        private void ShowPetModel(int index)
        {
            if (petList.Count == 0)
            {
                return;
            }

            int petId = petList[index];
            s_pet_info_info.s_pet_info_info_data data = s_pet_info_info.GetDataById(petId);
            List<s_pet_evolution_info.s_pet_evolution_info_data> infoData = s_pet_evolution_info.GetDataByQuery(
                new string[] { "pet_id" },
                new string[] { "==" },
                new string[] { data.id.ToString() }
                );
            JPTreasure.Instance.CreatePetStarItems(data.rarity);
            JPTreasure.Instance.SetPetName(App.game.multiLangMgr.GetText(infoData[0].name));

            UpdatePetModel(data.model);

            JPTreasure.Instance.UpdatePetPointStatus(index);
        }

        /// <summary>
        /// Builds the property text by pairing properties and propertiesValue, each split on
        /// commas, position by position. For example, "3,7" with "10,25" gives the name of property
        /// 3, " + 10", three spaces, then the name of property 7, " + 25" and three spaces.
        /// propertiesValue needs at least as many items as properties.
        /// </summary>
        private void ShowEquipModel(int index)
        {
            if (equipList.Count == 0)
            {
                return;
            }

            int equipId = equipList[index];
            s_item_info.s_item_info_data data = s_item_info.GetDataById(equipId);
            string[] properties = data.properties.Split(',');
            string[] propertiesValue = data.propertiesValue.Split(',');
            string texts = string.Empty;
            for (int i = 0; i < properties.Length; i++)
            {
                texts += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(properties[i])).name);
                texts += " + ";
                texts += propertiesValue[i];
                texts += "   ";
            }
            JPTreasure.Instance.SetEquipInfo(App.game.multiLangMgr.GetText(data.name), texts);
            // Preview choice: bigtype 9 with smalltype 1 is shown as a fashion chest and smalltype
            // 2 as a fashion weapon. Bigtype 9 with any other smalltype leaves the current
            // character unchanged. Bigtype 1 goes through UpdateEquip, and any other type shows
            // the player's own look.
            if (data.bigtype == 9)
            {
                if (data.smalltype == 1)
                {
                    UpdateFashion(-1, equipId);
                }
                else if (data.smalltype == 2)
                {
                    UpdateFashion(equipId, -1);
                }
            }
            else if (data.bigtype == 1)
            {
                UpdateEquip(equipId);
            }
            else
            {
                UpdateFashion();
            }
            JPTreasure.Instance.UpdateEquipPointStatus(index);
        }

        /// <summary>
        /// Turns the character about the vertical axis by the horizontal drag; for example, a yaw
        /// of 170 with delta.x 20 becomes 150. The other two angles are set to 0.
        /// </summary>
        private void EquipModelControl(Vector2 delta)
        {
            if (charactor != null)
            {
                float angle = charactor.baseModel.transform.eulerAngles.y - delta.x;
                charactor.baseModel.transform.eulerAngles = new Vector3(0, angle, 0);
            }
        }

        /// <summary>
        /// Same yaw-only rotation as EquipModelControl, applied to the pet.
        /// </summary>
        private void PetControl(Vector2 delta)
        {
            if (pet != null)
            {
                float angle = pet.baseModel.transform.eulerAngles.y - delta.x;
                pet.baseModel.transform.eulerAngles = new Vector3(0, angle, 0);
            }
        }

        /// <summary>
        /// Hides the root by scaling it to zero, then destroys the old pet and creates the new one
        /// with a looping breath animation. It applies the shader to every skinned mesh, moves the
        /// whole hierarchy to the GUI layer and places it under the root. Last, iTween scales the
        /// root back to 1 over 0.1 s.
        /// </summary>
        private void UpdatePetModel(string modelName)
        {
            JPTreasure.Instance.petModel.localScale = Vector3.zero;

            if (pet != null)
            {
                App.game.resMgr.Destory(pet.baseModel.gameObject, true, true);
                pet = null;
            }
            pet = ModelFact.CreateSingleModel(modelName);

            pet.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            pet.baseModel.GetComponent<Animation>().CrossFade("breath");

            SkinnedMeshRenderer[] smr = pet.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < smr.Length; i++)
            {
                smr[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }

                // If the root carries a GUIModel, its UpCount is reset to 0 for each new model.
                GUIModel guim = JPTreasure.Instance.petModel.GetComponent<GUIModel>();
                if (null != guim)
                {
                    guim.UpCount = 0;
                }

                int layer = LayerMask.NameToLayer("GUI");
                pet.baseModel.layer = layer;
                // Passing true also collects inactive children, and the list includes the root
                // itself, so every object in the hierarchy ends up on the GUI layer.
                Transform[] ts = pet.baseModel.GetComponentsInChildren<Transform>(true);
                foreach (var t in ts)
                {
                    t.gameObject.layer = layer;
                }
            
            pet.baseModel.transform.parent = JPTreasure.Instance.petModel;
            // Fixed placement relative to the root: 500 deep, scaled by 110 and turned to a yaw of
            // 170.
            pet.baseModel.transform.localPosition = new Vector3(0, -140, 500);
            float scale = 110;
            pet.baseModel.transform.localScale = new Vector3(scale, scale, scale);
            pet.baseModel.transform.eulerAngles = new Vector3(0, 170, 0);

            iTween.ScaleTo(JPTreasure.Instance.petModel.gameObject,
                iTween.Hash("scale", Vector3.one, "time", 0.1f));
        }

        /// <summary>
        /// Rebuilds the character wearing the player's current head, chest, ring, shoes and weapon
        /// meshes. The previewed item's mesh replaces one slot chosen by smalltype: 1 weapon, 2
        /// ring, 3 head, 4 chest, 5 shoes. Any other smalltype changes no slot.
        /// </summary>
        public void UpdateEquip(int equipId)
        {
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject, true, true);
                charactor = null;
            }

            Model model = null;
            string head = s_item_info.GetDataById(App.game.localUserData.head).mesh;
            string chest = s_item_info.GetDataById(App.game.localUserData.chest).mesh;
            string ring = s_item_info.GetDataById(App.game.localUserData.ring).mesh;
            string shoes = s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
            string weapon = s_item_info.GetDataById(App.game.localUserData.weapon).mesh;

            s_item_info.s_item_info_data data = s_item_info.GetDataById(equipId);
            if (data.smalltype == 1)
            {
                weapon = data.mesh;
            }
            else if (data.smalltype == 2)
            {
                ring = data.mesh;
            }
            else if (data.smalltype == 3)
            {
                head = data.mesh;
            }
            else if (data.smalltype == 4)
            {
                chest = data.mesh;
            }
            else if (data.smalltype == 5)
            {
                shoes = data.mesh;
            }

            // Careers 1 to 4 each use their own base model, with a last argument of 2, 1, 1 and 3
            // respectively.
            if (App.game.localUserData.Career == 1)
            {
                model = ModelFact.CreateAvatarModel(
                    "ch_pc_hou_base",
                    head,
                    chest,
                    ring,
                    shoes,
                    weapon,
                    2);
            }
            else if (App.game.localUserData.Career == 2)
            {
                model = ModelFact.CreateAvatarModel(
                    "ch_pc_hu_base",
                    head,
                    chest,
                    ring,
                    shoes,
                    weapon,
                    1);
            }
            else if (App.game.localUserData.Career == 3)
            {
                model = ModelFact.CreateAvatarModel(
                    "ch_pc_tu_base",
                    head,
                    chest,
                    ring,
                    shoes,
                    weapon,
                    1);
            }
            else if (App.game.localUserData.Career == 4)
            {
                model = ModelFact.CreateAvatarModel(
                    "ch_pc_niu_base",
                    head,
                    chest,
                    ring,
                    shoes,
                    weapon,
                    3);
            }

            charactor = model;

            // Only the first skinned mesh renderer found gets the shader, while every plain
            // MeshRenderer does.
            SkinnedMeshRenderer smrBak = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != smrBak)
            {
                smrBak.material.shader = Shader.Find("Seed/chooseCharacter");
            }

            MeshRenderer[] mrs = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < mrs.Length; i++)
            {
                mrs[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }

            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");

            GUIModel guim = JPTreasure.Instance.equipModel.GetComponent<GUIModel>();
            if (null != guim)
            {
                guim.UpCount = 0;
            }

            int layer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = layer;
            Transform[] ts = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (var t in ts)
            {
                t.gameObject.layer = layer;
            }

            // Placed closer than the pet (380 deep instead of 500) at the same scale. Career 4
            // faces a yaw of 190 instead of 170.
            charactor.baseModel.transform.parent = JPTreasure.Instance.equipModel;
            charactor.baseModel.transform.localPosition = new Vector3(0, -140, 380);
            charactor.baseModel.transform.localScale = new Vector3(110, 110, 110);
            charactor.baseModel.transform.eulerAngles = new Vector3(0, 170, 0);
            if (App.game.localUserData.Career == 4)
            {
                charactor.baseModel.transform.eulerAngles = new Vector3(0, 190, 0);
            }
        }

        /// <summary>
        /// When fashionChest is set, builds a fashion avatar from only the chest and weapon meshes.
        /// Otherwise it builds a normal avatar from all five current slots, with the weapon swapped
        /// when fashionWeapon is set. A value of -1, the default, means the player's own item for
        /// that slot.
        /// </summary>
        public void UpdateFashion(int fashionChest = -1, int fashionWeapon = -1)
        {
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject, true, true);
                charactor = null;
            }

            Model model = null;
            string head = s_item_info.GetDataById(App.game.localUserData.head).mesh;
            string chest = s_item_info.GetDataById(App.game.localUserData.chest).mesh;
            string ring = s_item_info.GetDataById(App.game.localUserData.ring).mesh;
            string shoes = s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
            string weapon = s_item_info.GetDataById(App.game.localUserData.weapon).mesh;

            if (fashionWeapon != -1)
            {
                weapon = s_item_info.GetDataById(fashionWeapon).mesh;
            }
            if (fashionChest != -1)
            {
                chest = s_item_info.GetDataById(fashionChest).mesh;
                if (App.game.localUserData.Career == 1)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                }
                else if (App.game.localUserData.Career == 2)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                }
                else if (App.game.localUserData.Career == 4)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                }
                else if (App.game.localUserData.Career == 3)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                }
            }
            else
            {
                if (App.game.localUserData.Career == 1)
                {
                    model = ModelFact.CreateAvatarModel(
                        "ch_pc_hou_base",
                        head,
                        chest,
                        ring,
                        shoes,
                        weapon,
                        2);
                }
                else if (App.game.localUserData.Career == 2)
                {
                    model = ModelFact.CreateAvatarModel(
                        "ch_pc_hu_base",
                        head,
                        chest,
                        ring,
                        shoes,
                        weapon,
                        1);
                }
                else if (App.game.localUserData.Career == 3)
                {
                    model = ModelFact.CreateAvatarModel(
                        "ch_pc_tu_base",
                        head,
                        chest,
                        ring,
                        shoes,
                        weapon,
                        1);
                }
                else if (App.game.localUserData.Career == 4)
                {
                    model = ModelFact.CreateAvatarModel(
                        "ch_pc_niu_base",
                        head,
                        chest,
                        ring,
                        shoes,
                        weapon,
                        3);
                }
            }
            charactor = model;

            SkinnedMeshRenderer smrBak = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != smrBak)
            {
                smrBak.material.shader = Shader.Find("Seed/chooseCharacter");
            }

            MeshRenderer[] mrs = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < mrs.Length; i++)
            {
                mrs[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }

            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");

            // The weapon effect is added only when the player's own weapon is shown. The role
            // effect is added only when no fashion chest replaces the outfit. Both effects use the
            // player's equipped item ids.
            if (fashionWeapon == -1)
            {
                ModelFact.CreateWeaponEffect(App.game.localUserData.weapon, model, true);
            }
            if (fashionChest == -1)
            {
                ModelFact.CreateRoleEffect(
                    App.game.localUserData.necklace,
                    App.game.localUserData.head,
                    App.game.localUserData.weapon,
                    App.game.localUserData.chest,
                    App.game.localUserData.ring,
                    App.game.localUserData.shoes,
                    App.game.localUserData.Career,
                    model);
            }

            GUIModel guim = JPTreasure.Instance.equipModel.GetComponent<GUIModel>();
            if (null != guim)
            {
                guim.UpCount = 0;
            }

            int layer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = layer;
            Transform[] ts = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (var t in ts)
            {
                t.gameObject.layer = layer;
            }

            // Same placement and Career 4 yaw as in UpdateEquip, so both preview paths line up.
            charactor.baseModel.transform.parent = JPTreasure.Instance.equipModel;
            charactor.baseModel.transform.localPosition = new Vector3(0, -140, 380);
            charactor.baseModel.transform.localScale = new Vector3(110, 110, 110);
            charactor.baseModel.transform.eulerAngles = new Vector3(0, 170, 0);
            if (App.game.localUserData.Career == 4)
            {
                charactor.baseModel.transform.eulerAngles = new Vector3(0, 190, 0);
            }
        }

        /// <summary>
        /// Sends blue diamonds, crystal, treasure tickets and red diamonds to the view in that
        /// argument order, each cast to int. Init calls it before reading the activity table.
        /// </summary>
        public void UpdateUseInfo()
        {
            JPTreasure.Instance.SetMoney((int)App.game.localUserData.Diaminds_Blue,
                                         (int)App.game.localUserData.Crystal,
                                         (int)App.game.localUserData.treasureTicket,
                                         (int)App.game.localUserData.Diaminds_Red);
        }
    }
}
