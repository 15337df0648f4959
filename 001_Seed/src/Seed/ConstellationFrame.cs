/*
 * Routes the constellation screen's GUI events to ConstellationMgr, MsgConstellation and the
 * Constellation view. RegisterEvents binds the events, sets two view delegates and subscribes to
 * user-data sync. UnRegisteEvents undoes the same steps and also destroys the ConstellationMgr, so
 * the manager is discarded along with the screen. Most handlers parse an index or id from the
 * event message and forward it, and the only state the frame keeps itself is the last selected
 * star item id.
 */
using System;
using UnityEngine;

namespace Seed
{
    class ConstellationFrame : GUIFrame
    {
        public static ConstellationFrame Instance = null;

        public ConstellationFrame()
        {
        }

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ConstellationFrame>("Constellation");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Constellation");
        }

        public override void RegisterEvents()
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("Constellation_StarItem", Constellation_StarItem);
            App.game.guiMgr.RegisterEvent("Constellation_Gift", Constellation_Gift);
            App.game.guiMgr.RegisterEvent("Constellation_Tag", Constellation_Tag);
            App.game.guiMgr.RegisterEvent("Constellation_Strenthen", Constellation_Strenthen);

            App.game.guiMgr.RegisterEvent("Constellation_ASIConfirm", Constellation_ASIConfirm);
            App.game.guiMgr.RegisterEvent("Constellation_ActiveAtt", Constellation_ActiveAtt);
            App.game.guiMgr.RegisterEvent("Constellation_LockAtt", Constellation_LockAtt);
            App.game.guiMgr.RegisterEvent("Constellation_UnlockAtt", Constellation_UnlockAtt);
            App.game.guiMgr.RegisterEvent("Constellation_UpdateAtt", Constellation_UpdateAtt);
            App.game.guiMgr.RegisterEvent("Constellation_UpdateAttConfirm", Constellation_UpdateAttConfirm);
            App.game.guiMgr.RegisterEvent("Constellation_PayByCoin", Constellation_PayByCoin);
            App.game.guiMgr.RegisterEvent("Constellation_PayBySoul", Constellation_PayBySoul);

            App.game.guiMgr.RegisterEvent("Constellation_Consolidate", Constellation_Consolidate);
            App.game.guiMgr.RegisterEvent("Constellation_Consolidate10", Constellation_Consolidate10);

            App.game.guiMgr.RegisterEvent("Constellation_SelectStarMapAtt", Constellation_SelectStarMapAtt);

            App.game.guiMgr.RegisterEvent("Constellation_GetOA", Constellation_GetOA);
            App.game.guiMgr.RegisterEvent("Constellation_Close", Constellation_Close);

            App.game.guiMgr.RegisterEvent("Constellation_ActiveStar", Constellation_ActiveStar);

            App.game.guiMgr.RegisterEvent("CreateStarMapEnd", CreateStarMapEnd);

            App.game.guiMgr.RegisterEvent("Constellation_Tips", Constellation_Tips);
            App.game.guiMgr.RegisterEvent("Constellation_StarInfoClose", Constellation_StarInfoClose);

            App.game.guiMgr.RegisterCloseEvent("Constellation", Constellation_Close);
            // The view reports star-map selection through this delegate, which ends in
            // SelectStarMap; the Constellation view instance must already exist when events are
            // registered.
            Constellation.Instance.createNewStarMap = CreateStarMap;
            // Keeps the resource labels in step with changes to blue diamonds and souls; the
            // matching UnRegisterSyncLab in UnRegisteEvents stops the updates once the frame is
            // gone.
            App.game.localUserData.RegisterSyncLab(UpdateResLab);

            Constellation.Instance.createStarMapEnd = CreateMapEnd;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Constellation_StarItem");
            App.game.guiMgr.UnRegisterEvent("Constellation_Gift");
            App.game.guiMgr.UnRegisterEvent("Constellation_Tag");
            App.game.guiMgr.UnRegisterEvent("Constellation_Strenthen");

            App.game.guiMgr.UnRegisterEvent("Constellation_ASIConfirm");
            App.game.guiMgr.UnRegisterEvent("Constellation_ActiveAtt");
            App.game.guiMgr.UnRegisterEvent("Constellation_LockAtt");
            App.game.guiMgr.UnRegisterEvent("Constellation_UnlockAtt");
            App.game.guiMgr.UnRegisterEvent("Constellation_UpdateAtt");
            App.game.guiMgr.UnRegisterEvent("Constellation_UpdateAttConfirm");
            App.game.guiMgr.UnRegisterEvent("Constellation_PayByCoin");
            App.game.guiMgr.UnRegisterEvent("Constellation_PayBySoul");

            App.game.guiMgr.UnRegisterEvent("Constellation_Consolidate");
            App.game.guiMgr.UnRegisterEvent("Constellation_Consolidate10");

            App.game.guiMgr.UnRegisterEvent("Constellation_SelectStarMapAtt");

            App.game.guiMgr.UnRegisterEvent("Constellation_GetOA");
            App.game.guiMgr.UnRegisterEvent("Constellation_Close");

            App.game.guiMgr.UnRegisterEvent("Constellation_ActiveStar");

            App.game.guiMgr.UnRegisterEvent("CreateStarMapEnd");

            App.game.guiMgr.UnRegisterEvent("Constellation_Tips");
            App.game.guiMgr.UnRegisterEvent("Constellation_StarInfoClose");

            App.game.guiMgr.UnRegisterCloseEvent("Constellation");

            // The manager is destroyed together with the frame, before the view delegates are
            // cleared.
            ConstellationMgr.DestoryConstellationMgr();

            Constellation.Instance.createNewStarMap = null;
            Constellation.Instance.createStarMapEnd = null;
            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Constellation");
            UnRegister();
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
        /// Last star item id taken from a non-empty message; it starts at 0.
        /// </summary>
        int selectStarItemId;

        public void Constellation_StarItem(string msg)
        {
            int itemId = 0;
            // An empty message repeats the click on the previously selected item: selecting 12 and
            // then sending an empty message clicks 12 again.
            if (!string.IsNullOrEmpty(msg))
            {
                itemId = int.Parse(msg);
                selectStarItemId = itemId;
            }
            else
            {
                itemId = selectStarItemId;
            }
            ConstellationMgr.Instance.ClickStarItem(itemId);
        }

        private void Constellation_Close(string msg)
        {
            CloseDialog();
        }

        private void Constellation_Gift(string msg)
        {
            // The message must be an integer; int.Parse throws otherwise, as it does in the other
            // index handlers.
            int giftIndex = int.Parse(msg);
            ConstellationMgr.Instance.ClickOrangeGiftItem(giftIndex);
        }

        private void Constellation_Tag(string msg)
        {
            int index = int.Parse(msg);
            Constellation.Instance.MoveByClickTag(index);
        }

        private void Constellation_Strenthen(string msg)
        {
            // The required level comes from config menu_info_word_soul_open_level. Below that
            // level, a tip built from text 700699 and the level is shown instead of sending the
            // request.
            if (App.game.localUserData.Level >= int.Parse(SysDef.GetConfig("menu_info_word_soul_open_level")))
            {
                MsgConstellation.SendFindDiligence();
            }
            else
            {
                string needLevelText = App.game.multiLangMgr.GetText(700699, new string[] { SysDef.GetConfig("menu_info_word_soul_open_level") });
                ObtainTipsFrame.AddStringTip(needLevelText);
            }
        }

        private void Constellation_ActiveStar(string msg)
        {
            // The current star map type is cast straight to words.WordsType, so both must use the
            // same numbering.
            MsgConstellation.SendActiveWords((words.WordsType)ConstellationMgr.Instance.curStarMapType);
        }

        private void Constellation_ASIConfirm(string msg)
        {
            ConstellationMgr.Instance.AddStarAtt();
        }

        private void Constellation_ActiveAtt(string msg)
        {
            ConstellationMgr.Instance.ActiveStarAtt();
        }

        private void Constellation_LockAtt(string msg)
        {
            int index = int.Parse(msg);
            // Lock passes false and unlock passes true to SetStarAttLockState.
            ConstellationMgr.Instance.SetStarAttLockState(index, false);
        }

        private void Constellation_UnlockAtt(string msg)
        {
            int index = int.Parse(msg);
            ConstellationMgr.Instance.SetStarAttLockState(index, true);
        }

        private void Constellation_UpdateAtt(string msg)
        {
            ConstellationMgr.Instance.UpdateStarAtt();
        }

        private void Constellation_UpdateAttConfirm(string msg)
        {
            ConstellationMgr.Instance.UpdateStarAttConfirm();
            // After confirming, the update control in the star info popup is disabled.
            Constellation.Instance.starInfoPop.SetUpdateTraEnable(false);
        }

        private void Constellation_PayByCoin(string msg)
        {
            // Coin payment sets the pay state to false, and soul payment sets it to true.
            ConstellationMgr.Instance.SetPayState(false);
        }

        private void Constellation_PayBySoul(string msg)
        {
            ConstellationMgr.Instance.SetPayState(true);
        }

        //----------强化

        private void Constellation_Consolidate(string msg)
        {
            // Consolidate runs 1 step here and 10 steps for the Consolidate10 event.
            ConstellationMgr.Instance.Consolidate(1);
        }

        private void Constellation_Consolidate10(string msg)
        {
            ConstellationMgr.Instance.Consolidate(10);
        }

        private void Constellation_SelectStarMapAtt(string msg)
        {
            int index = int.Parse(msg);
            ConstellationMgr.Instance.SelectDiligenceTag(index);
        }

        private void Constellation_GetOA(string msg)
        {
            ConstellationMgr.Instance.GetOrangeGift();
        }

        private void Constellation_Tips(string msg)
        {
            // The message needs at least four comma fields: id, active star index, a position flag
            // and source. With flag 0 the tip is anchored at Vector3.zero; any other value uses
            // that active star item's position. For example, 501,2,1,0 places tip 501 at
            // itemObj[2] with source 0.
            int id = int.Parse(msg.Split(',')[0]);
            int activeStarIndex = int.Parse(msg.Split(',')[1]);
            int source = int.Parse(msg.Split(',')[3]);
            Vector3 middlePos = new Vector3();
            if (int.Parse(msg.Split(',')[2]) == 0)
            {

            }
            else
            {
                middlePos = Constellation.Instance.activeStarPop.itemObj[activeStarIndex].transform.position;
            }
            ToolTipsMgr.Instance.CreateItemTips(id, middlePos, source);
        }

        //==========星图相关界面===========

        /// <summary>
        /// StarMapSelect
        /// </summary>
        /// <param name="id"></param>
        private void CreateStarMap(int id)
        {
            ConstellationMgr.Instance.SelectStarMap(id);
        }

        /// <summary>
        /// 更新星图界面中的资源描述
        /// </summary>
        /// <param name="type"></param>
        /// <param name="itemId"></param>
        private void UpdateResLab(profile.Sync.SyncType type, int itemId)
        {
            // Other sync types are ignored. Both values are pushed together, with blue diamonds
            // cast to int.
            if (type == profile.Sync.SyncType.BlueDiamond || type == profile.Sync.SyncType.WordsSoul)
            {
                Constellation.Instance.UpdateRes((int)App.game.localUserData.Diaminds_Blue, App.game.localUserData.WordsSoul);
            }
        }

        private void CreateMapEnd()
        {
            // Turns the view's callback into a CreateStarMapEnd GUI event for any listener
            // registered on that name.
            App.game.guiMgr.sendEvnet("CreateStarMapEnd", string.Empty);
        }

        //========冗余方法======
        private void CreateStarMapEnd(string msg)
        {
        }

        private void Constellation_StarInfoClose(string msg)
        {
        }
    }
}
