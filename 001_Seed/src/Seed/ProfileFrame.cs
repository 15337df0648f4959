/*
 * Drives the profile window: it binds named GUI events to handlers, builds a rotatable 3D preview
 * of a character and fills the equipment, attribute, battle score, fashion, title and
 * equipment-effect panels. The data comes from server responses and config tables. The view
 * component Profile.Instance must exist, because nearly every method reads or writes its widgets.
 * The preview lives in the charactor field. tryFashion, changeFashion and initProfile each destroy
 * and rebuild it from the same building steps. Fashion previews persist through
 * FashionMgr.Instance.TryFashionID and TryWeaponID, which UnRegisteEvents resets to -1. The flags
 * bFashion, bBattle and bUpdateProp are cleared in Start and limit how often the tab handlers ask
 * the server for data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using profile;
using title;

namespace Seed
{
    class ProfileFrame : GUIFrame
    {
        /// <summary>
        /// Set to the live frame in RegisterEvents and cleared in UnRegisteEvents, so other code
        /// can test it for null to see whether the window is open.
        /// </summary>
        public static ProfileFrame Instance = null;

        public static void Register()
        {
            // Registers the frame type under the name "Profile"; CloseDialog and UnRegister use
            // the same name, so all three must change together.
            App.game.guiMgr.RegisterFrame<ProfileFrame>("Profile");
        }

        /// <summary>
        /// Static, so it survives between openings; when true, Start presses tapGroup item 3 so the
        /// window opens on that tab.
        /// </summary>
        public static bool openFashionUI = false;
        public static void UnRegister()
        {
            // Paired with Register; CloseDialog calls this after closing the frame.
            App.game.guiMgr.UnRegisterFrame("Profile");
        }

        public override void RegisterEvents()
        {
            // Instance is set before any handler is bound, so handlers and outside callers that go
            // through Instance see this frame.
            Instance = this;

            // Every event name bound here has a matching UnRegisterEvent call in UnRegisteEvents;
            // a name added here must also be removed there, or the GUI manager may keep a handler
            // for a dead frame.
            App.game.guiMgr.RegisterEvent("Profile_ClickBg", Profile_ClickBg);
            App.game.guiMgr.RegisterEvent("Profile_close", Profile_close);
            App.game.guiMgr.RegisterEvent("Profile_Chat", Profile_Chat);
            App.game.guiMgr.RegisterEvent("Profile_AddFriend", Profile_AddFriend);
            App.game.guiMgr.RegisterEvent("Profile_DeleteFriend", Profile_DeleteFriend);
            App.game.guiMgr.RegisterEvent("Profile_ClickItem", Profile_ClickItem);

            App.game.guiMgr.RegisterEvent("Profile_FashionPress", Profile_FashionPress);
            App.game.guiMgr.RegisterEvent("Profile_wFashionPress", Profile_wFashionPress);
            App.game.guiMgr.RegisterEvent("Profile_TakeOn", Profile_TakeOn);
            App.game.guiMgr.RegisterEvent("Profile_TakeOff", Profile_TakeOff);
            App.game.guiMgr.RegisterEvent("Profile_FashionTap", Profile_FashionTap);
            App.game.guiMgr.RegisterEvent("Profile_PropTap", Profile_PropTap);
            App.game.guiMgr.RegisterEvent("Profile_BattleTap", Profile_BattleTap);
            App.game.guiMgr.RegisterEvent("Profile_Buy", Profile_Buy);
            App.game.guiMgr.RegisterEvent("Profile_wTakeOn", Profile_wTakeOn);
            App.game.guiMgr.RegisterEvent("Profile_wTakeOff", Profile_wTakeOff);
            App.game.guiMgr.RegisterEvent("Profile_wBuy", Profile_wBuy);
            App.game.guiMgr.RegisterEvent("Profile_wItemTip", Profile_wItemTip);
            App.game.guiMgr.RegisterEvent("Profile_ItemTip", Profile_ItemTip);
            App.game.guiMgr.RegisterEvent("Profile_Day", Profile_Day);
            App.game.guiMgr.RegisterEvent("Profile_Forever", Profile_Forever);
            App.game.guiMgr.RegisterEvent("Profile_wDay", Profile_wDay);
            App.game.guiMgr.RegisterEvent("Profile_wForever", Profile_wForever);
            App.game.guiMgr.RegisterEvent("Profile_Delay", Profile_Delay);
            App.game.guiMgr.RegisterEvent("Profile_wDelay", Profile_wDelay);


            App.game.guiMgr.RegisterEvent("Profile_My_Title", Profile_My_Title);
            App.game.guiMgr.RegisterEvent("Profile_Title_Tag", Profile_Title_Tag);
            App.game.guiMgr.RegisterEvent("Profile_All_Title", Profile_All_Title);
            App.game.guiMgr.RegisterEvent("Profile_Title_Enable", Profile_Title_Enable);
            App.game.guiMgr.RegisterEvent("Profile_Title_Disable", Profile_Title_Disable);
            App.game.guiMgr.RegisterEvent("Profile_Title_Tip", Profile_Title_Tip);

            // These two names are raised by ProFinish and FashionFinish through sendEvnet, so
            // finishing a profile load or a fashion list goes out as a GUI event.
            App.game.guiMgr.RegisterEvent("FashionFinishEventCallBack", Profile_FashionFinishEventCallBack);
            App.game.guiMgr.RegisterEvent("ProFinishEventCallBack", Profile_ProFinishEventCallBack);

            App.game.guiMgr.RegisterEvent("Profile_FashionTry", Profile_FashionTry);

            App.game.guiMgr.RegisterEvent("Profile_WeaponTab", Profile_WeaponTab);

            // The handler names are spelled "Proflie", and the event names carry the same
            // spelling; the strings here and in UnRegisteEvents must match the senders exactly.
            App.game.guiMgr.RegisterEvent("Proflie_OtherAttTips", Proflie_OtherAttTips);


            App.game.guiMgr.RegisterEvent("Proflie_AttTips", Proflie_AttTips);

            App.game.guiMgr.RegisterEvent("Profile_Effect_Tag", Profile_Effect_Tag);
            App.game.guiMgr.RegisterEvent("Profile_Effect_Show", Profile_Effect_Show);
            // Binds the frame's own close event to Profile_close, so closing the window by any
            // route goes through CloseDialog.
            App.game.guiMgr.RegisterCloseEvent("Profile", Profile_close);

            App.game.guiMgr.RegisterEvent("Profile_FashionSelected", Profile_FashionSelected);
            App.game.guiMgr.RegisterEvent("Profile_Get", Profile_Get);


            App.game.guiMgr.RegisterEvent("Profile_Tips", Profile_Tips);
            App.game.guiMgr.RegisterEvent("Profile_Rank", Profile_Rank);


            

            // UpdateResLab then hears local user data syncs for as long as the frame is
            // registered; UnRegisteEvents removes it.
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
            // Hands ModelControl to the shared model controller, so drag input rotates this
            // frame's preview.
            ProfileModelControl.Instance.ModelControl = ModelControl;
            // Both delegates must be set before initProfile or UpdateFashions run, since those
            // methods invoke them without a null check.
            FashionFinishEventCallBack = FashionFinish;
            ProFinishEventCallBack = ProFinish;
            // Adds lights under Profile.Instance.Model, the same transform the preview character
            // is parented to.
            CreateLights();
        }

        public override void UnRegisteEvents()
        {
            // Tear-down of RegisterEvents: it clears the instance, destroys the preview and
            // removes every binding.
            Instance = null;

            if (charactor != null)
            {
                // The preview's GameObject goes back through the resource manager rather than
                // being left under the view.
                App.game.resMgr.Destory(charactor.baseModel.gameObject);
                charactor = null;
            }

            // Clearing the previewed fashion ids means the next opening starts from the equipped
            // look instead of a leftover try-on.
            FashionMgr.Instance.TryFashionID = -1;
            FashionMgr.Instance.TryWeaponID = -1;

            App.game.guiMgr.UnRegisterEvent("Profile_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Profile_close");
            App.game.guiMgr.UnRegisterEvent("Profile_Chat");
            App.game.guiMgr.UnRegisterEvent("Profile_AddFriend");
            App.game.guiMgr.UnRegisterEvent("Profile_DeleteFriend");
            App.game.guiMgr.UnRegisterEvent("Profile_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Profile_FashionPress");
            App.game.guiMgr.UnRegisterEvent("Profile_wFashionPress");
            App.game.guiMgr.UnRegisterEvent("Profile_TakeOn");
            App.game.guiMgr.UnRegisterEvent("Profile_TakeOff");
            App.game.guiMgr.UnRegisterEvent("Profile_FashionTap");
            App.game.guiMgr.UnRegisterEvent("Profile_PropTap");
            App.game.guiMgr.UnRegisterEvent("Profile_BattleTap");
            App.game.guiMgr.UnRegisterEvent("Profile_Buy");
            App.game.guiMgr.UnRegisterEvent("Profile_wTakeOn");
            App.game.guiMgr.UnRegisterEvent("Profile_wTakeOff");
            App.game.guiMgr.UnRegisterEvent("Profile_wBuy");
            App.game.guiMgr.UnRegisterEvent("Profile_wItemTip");
            App.game.guiMgr.UnRegisterEvent("Profile_ItemTip");
            App.game.guiMgr.UnRegisterEvent("Profile_Day");
            App.game.guiMgr.UnRegisterEvent("Profile_Forever");
            App.game.guiMgr.UnRegisterEvent("Profile_wDay");
            App.game.guiMgr.UnRegisterEvent("Profile_wForever");
            App.game.guiMgr.UnRegisterEvent("Profile_Delay");
            App.game.guiMgr.UnRegisterEvent("Profile_wDelay");


            App.game.guiMgr.UnRegisterEvent("Profile_My_Title");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Tag");
            App.game.guiMgr.UnRegisterEvent("Profile_All_Title");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Enable");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Disable");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Tip");

            App.game.guiMgr.UnRegisterEvent("FashionFinishEventCallBack");
            App.game.guiMgr.UnRegisterEvent("ProFinishEventCallBack");

            App.game.guiMgr.UnRegisterEvent("Profile_FashionTry");

            App.game.guiMgr.UnRegisterEvent("Profile_WeaponTab");

            App.game.guiMgr.UnRegisterEvent("Proflie_OtherAttTips");
            App.game.guiMgr.UnRegisterEvent("Proflie_AttTips");

            App.game.guiMgr.UnRegisterEvent("Profile_Effect_Tag");
            App.game.guiMgr.UnRegisterEvent("Profile_Effect_Show");

            App.game.guiMgr.UnRegisterCloseEvent("Profile");

            App.game.guiMgr.UnRegisterEvent("Profile_FashionSelected");
            App.game.guiMgr.UnRegisterEvent("Profile_Get");

            App.game.guiMgr.UnRegisterEvent("Profile_Tips");
            App.game.guiMgr.UnRegisterEvent("Profile_Rank");

            // Must pair with RegisterSyncLab in RegisterEvents, or UpdateResLab would keep running
            // against a closed window.
            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
        }

        void CloseDialog()
        {
            // The frame is closed first and then its type is unregistered, so reopening it needs a
            // fresh Register call.
            App.game.guiMgr.CloseFrame("Profile");
            UnRegister();
        }

        // Use this for initialization
        public override void Start()
        {
            // Runs base setup first, then lays out the tabs and scales particles before the flags
            // are reset for this opening.
            base.Start();

            UpdateFashionTab();
            SetUI();

            // Resetting these flags makes the first Fashion, Battle and Prop tab taps of each
            // opening behave as described in their handlers.
            bFashion = false;
            bBattle = false;
            bUpdateProp = false;

            if (openFashionUI == true)
            {
                // Pressing the tab item runs the same path as a user tap, so the fashion tab
                // handler still applies its level check.
                Profile.Instance.tapGroup.Items[3].DoPress();
            }

           
        }

        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            // Only AddCombat syncs are handled; any other sync type is ignored, and the item
            // argument is not read.
            if (type == profile.Sync.SyncType.AddCombat)
            {
                Profile.Instance.FightingCapacity.text = App.game.localUserData.CombatPower.ToString();
            }
        }


        public override void Update()
        {
            base.Update();
        }


        /// <summary>
        /// role_id, role_level, role_career and role_name are copied from the last
        /// ProfileInfoResponse in initProfile; the chat and friend handlers act on role_id.
        /// </summary>
        long role_id;
        int role_level;
        int role_career;
        /// <summary>
        /// Kept only when the response carries a friend_relation_level value, otherwise it keeps
        /// its previous value.
        /// </summary>
        public int role_relation;
        public int currentSelectFashionID = 0;
        string role_name = string.Empty;
        /// <summary>
        /// The one preview model owned by this frame; each rebuild destroys the previous one first,
        /// so at most one exists at a time.
        /// </summary>
        Model charactor;
        /// <summary>
        /// Cleared in Start; while false, Profile_FashionTap requests the fashion package from the
        /// server on each tap.
        /// </summary>
        public bool bFashion;
        /// <summary>
        /// Set by any take-on or take-off request and consumed by Profile_PropTap, which then
        /// re-requests attributes once.
        /// </summary>
        public bool bUpdateProp;

        public delegate void ProFinishEvent();

        /// <summary>
        /// Invoked at the end of initProfile; it points to ProFinish after RegisterEvents.
        /// </summary>
        public ProFinishEvent ProFinishEventCallBack;

        public delegate void FashionFinishEvent();
        /// <summary>
        /// Invoked at the end of UpdateFashions; it points to FashionFinish after RegisterEvents.
        /// </summary>
        public FashionFinishEvent FashionFinishEventCallBack;

        /// <summary>
        /// Makes Profile_BattleTap send its request at most once per opening, since Start resets
        /// it.
        /// </summary>
        private bool bBattle;

        public void SetUI()
        {
            //------fix battle effect---------
            ParticleSystem[] objParticleArr = Profile.Instance.battleobj.GetComponentsInChildren<ParticleSystem>(true);
            // Each particle's start size is divided by a factor tied to the GUI camera size. At 2
            // the size is halved. At 0.5 it is divided by 0.9, about 1.11 times larger. From 0.6
            // to 1 inclusive it stays as it is. Each call divides again, so the result compounds
            // if SetUI runs more than once.
            foreach (ParticleSystem obj in objParticleArr)
            {
                if (App.game.guiMgr.CameraSize > 1)
                {
                    obj.startSize /= App.game.guiMgr.CameraSize;
                }
                else if (App.game.guiMgr.CameraSize < 0.6 && App.game.guiMgr.CameraSize >0)
                {
                    obj.startSize /= App.game.guiMgr.CameraSize * 1.8f;
                }
            }
        }

        public void ProFinish()
        {
            // The payload is empty; the event only signals that the profile data has been applied.
            App.game.guiMgr.sendEvnet("ProFinishEventCallBack", string.Empty);
        }

        public void FashionFinish()
        {
            App.game.guiMgr.sendEvnet("FashionFinishEventCallBack", string.Empty);
        }

        public void UpdateFashionTab()
        {
            // The config value is parsed with int.Parse, so a missing or non-numeric entry throws
            // here.
            int fashionNeedLevel = int.Parse(SysDef.GetConfig("role_init_fashion"));
            if (Profile.Instance.tapGroup != null)
            {
                // Below the required level, tab 4 moves into tab 3's slot and tab 3 shrinks to
                // zero scale, hiding it without deactivating it. UpdateEffectTab skips zero-scale
                // tabs for this reason.
                if (fashionNeedLevel > App.game.localUserData.Level)
                {
                    Vector3 pos = Profile.Instance.tapGroup.Items[3].gameObject.transform.localPosition;
                    Profile.Instance.tapGroup.Items[4].gameObject.transform.localPosition = pos;
                    Profile.Instance.tapGroup.Items[3].gameObject.transform.localScale = Vector3.zero;
                }
                
            }

            
        }

        public void InitFashionTab()
        {
            if (Profile.Instance.tapGroup != null)
            {
                // Activates tab 3 and switches the group to it directly, without the level gate in
                // Profile_FashionTap.
                Profile.Instance.tapGroup.Items[3].OnActive(true);
                Profile.Instance.tapGroup.OnSwitchLab(Profile.Instance.tapGroup.Items[3]);
            }
        }

        public void UpdateEffectTab()
        {
            if (Profile.Instance.tapGroup != null)
            {
                Vector3 pos = Vector3.zero;
                // max is Length - 1, so the last tab item is never examined. pos ends up as the
                // position of the last earlier tab that is both non-zero in scale and active.
                for (int i = 0, max = Profile.Instance.tapGroup.Items.Length - 1; i < max; i++)
                {
                    if (Profile.Instance.tapGroup.Items[i].transform.localScale != Vector3.zero && Profile.Instance.tapGroup.Items[i].gameObject.activeInHierarchy)
                    {
                        pos = Profile.Instance.tapGroup.Items[i].transform.localPosition;
                    }
                }
                // Tab 5 is placed 110 units below that tab. For example, if the last visible tab
                // sits at y = -130, tab 5 goes to y = -240. If no tab qualifies, pos stays zero
                // and tab 5 lands at (0, -110, 0).
                Profile.Instance.tapGroup.Items[5].gameObject.transform.localPosition = new Vector3(pos.x , pos.y - 110, pos.z);
            }
        }

        private void Profile_ClickBg(string msg)
        {
            this.CloseDialog();
        }

        private void Profile_close(string msg)
        {
            this.CloseDialog();
        }

        private void Profile_Chat(string msg)
        {
            // The profile closes first; the private chat opens only when no private chat frame is
            // already showing.
            this.CloseDialog();

            if (PrivateChatFrame.Instance == null)
            {
                ChatFrame.ShowPrivateChat(role_id);
            }
        }

        void Profile_AddFriend(string msg)
        {
            // Uses role_id from the last initProfile call, so it acts on the profile currently
            // shown.
            FriendsKrMgr.Instance.SendAddFriend(role_id);
        }

        void Profile_DeleteFriend(string msg)
        {
            MsgFriends.SendDeleteFriend(role_id);
        }

        void Profile_ClickItem(string msg)
        {
            // msg is the equipment slot index, 0 to 5 in the order initProfile fills it: necklace,
            // head, weapon, chest, ring, shoes. An empty slot holds Id -1, and that is what gets
            // passed on.
            int idx = int.Parse(msg);
            int itemId = ProfileEquipment.Instance.EquipmentItems[idx].Id;
            ToolTipsMgr.Instance.CreateItemTips(itemId, 5);
        }



        void ModelControl(Vector2 delta)
        {
            if (charactor != null)
            {
                // Horizontal drag turns the model about its vertical axis; pitch and roll are
                // forced to 0. For example, yaw 170 with delta.x = 10 becomes 160.
                float rotation = charactor.baseModel.transform.eulerAngles.y - (float)delta.x;
                charactor.baseModel.transform.eulerAngles = new Vector3(0, rotation, 0);
            }

        }


        public void initBattleScore(BattleScoreResponse data)
        {
            // The six battle score labels are written only when the response has a value;
            // otherwise the labels keep their previous text.
            if (SysUtil.HasValue(data))
            {
                Profile.Instance.BattleScore_Arrested_Rate.text = data.arrested_rating.ToString();
                Profile.Instance.BattleScore_PVP_Losetimes.text = data.pvp_lose_times.ToString();
                Profile.Instance.BattleScore_PVP_Wintimes.text = data.pvp_win_times.ToString();
                Profile.Instance.BattleScore_SinglePVE_Stars.text = data.single_pve_stars.ToString();
                Profile.Instance.BattleScore_TheEndBattle_Tallest.text = data.end_battle_tallest.ToString();
                Profile.Instance.BattleScore_Tower_Tallest.text = data.tower_tallest.ToString();
            }
        }

        /// <summary>
        /// Maps server attribute indexes to fixed UI slots: 4 to slot 0, 16 to 1, 6 to 2, 7 to 3,
        /// 14 to 4, 15 to 5, 12 to 6 and 13 to 7. Indexes 24 and 25 fill the two special labels.
        /// The other listed indexes and any unlisted ones change nothing.
        /// </summary>
        public void initAttribute(AttributeResponse data)
        {
            if (SysUtil.HasValue(data.list))
            {
                for (int i = 0; i < data.list.Count; i++)
                {
                    switch (data.list[i].index)
                    {
                        case 4:
                            ProfileAttribute.Instance.Attributes[0].AtName.text = App.game.multiLangMgr.GetText("profile_hp");
                            ProfileAttribute.Instance.Attributes[0].AtValue.text = data.list[i].value.ToString();
                            // The button tag is the slot index and attId is the server index;
                            // Proflie_AttTips receives the tag and reads attId back to request the
                            // tooltip.
                            ProfileAttribute.Instance.Attributes[0].buttonEvent.Tag = 0.ToString();
                            ProfileAttribute.Instance.Attributes[0].attId = 4;
                            break;
                        case 5:
                            break;
                        case 6:
                            ProfileAttribute.Instance.Attributes[2].AtName.text = App.game.multiLangMgr.GetText("profile_damage");
                            ProfileAttribute.Instance.Attributes[2].AtValue.text = data.list[i].value.ToString();
                            ProfileAttribute.Instance.Attributes[2].buttonEvent.Tag = 2.ToString();
                            ProfileAttribute.Instance.Attributes[2].attId = 6;
                            break;
                        case 7:
                            ProfileAttribute.Instance.Attributes[3].AtName.text = App.game.multiLangMgr.GetText("profile_armor");
                            ProfileAttribute.Instance.Attributes[3].AtValue.text = data.list[i].value.ToString();
                            ProfileAttribute.Instance.Attributes[3].buttonEvent.Tag = 3.ToString();
                            ProfileAttribute.Instance.Attributes[3].attId = 7;
                            break;
                        case 8:
                            break;
                        case 9:
                            break;
                        case 16://暴击伤害
                            ProfileAttribute.Instance.Attributes[1].AtName.text = App.game.multiLangMgr.GetText("profile_critical_damage");
                            // The value is shown divided by 10 with a percent sign, so 1500 shows
                            // as "150%". Unlike cases 24 and 25, the divisor here is the integer
                            // literal 10.
                            ProfileAttribute.Instance.Attributes[1].AtValue.text = (data.list[i].value / 10).ToString() + "%";
                            ProfileAttribute.Instance.Attributes[1].buttonEvent.Tag = 1.ToString();
                            ProfileAttribute.Instance.Attributes[1].attId = 16;
                            break;
                        case 17:
                            break;
                        case 12://命中
                            ProfileAttribute.Instance.Attributes[6].AtName.text = App.game.multiLangMgr.GetText("profile_hit");
                            ProfileAttribute.Instance.Attributes[6].AtValue.text = data.list[i].value.ToString();
                            ProfileAttribute.Instance.Attributes[6].buttonEvent.Tag = 6.ToString();
                            ProfileAttribute.Instance.Attributes[6].attId = 12;
                            break;
                        case 13://闪避
                            ProfileAttribute.Instance.Attributes[7].AtName.text = App.game.multiLangMgr.GetText("profile_dodge");
                            ProfileAttribute.Instance.Attributes[7].AtValue.text = data.list[i].value.ToString();
                            ProfileAttribute.Instance.Attributes[7].buttonEvent.Tag = 7.ToString();
                            ProfileAttribute.Instance.Attributes[7].attId = 13;
                            break;
                        case 14://暴击
                            ProfileAttribute.Instance.Attributes[4].AtName.text = App.game.multiLangMgr.GetText("profile_critical_strike");
                            ProfileAttribute.Instance.Attributes[4].AtValue.text = data.list[i].value.ToString();
                            ProfileAttribute.Instance.Attributes[4].buttonEvent.Tag = 4.ToString();
                            ProfileAttribute.Instance.Attributes[4].attId = 14;
                            break;
                        case 15://抗暴
                            ProfileAttribute.Instance.Attributes[5].AtName.text = App.game.multiLangMgr.GetText("profile_resilence");
                            ProfileAttribute.Instance.Attributes[5].AtValue.text = data.list[i].value.ToString();
                            ProfileAttribute.Instance.Attributes[5].buttonEvent.Tag = 5.ToString();
                            ProfileAttribute.Instance.Attributes[5].attId = 15;
                            break;
                        case 24:
                            // The heading text depends only on the local player's Career: 2 gets
                            // one text id and every other career gets the other.
                            if (App.game.localUserData.Career == 2)
                            {
                                ProfileAttribute.Instance.attributetitle.text = App.game.multiLangMgr.GetText(700334);
                            }
                            else
                            {
                                ProfileAttribute.Instance.attributetitle.text = App.game.multiLangMgr.GetText(700333);
                            }
                            // Dividing by 10f keeps one decimal place, so 125 shows as "12.5%".
                            ProfileAttribute.Instance.SpecialAttributes[0].text = ((float)(data.list[i].value / 10f)).ToString() + "%";
                            break;
                        case 25:
                            ProfileAttribute.Instance.SpecialAttributes[1].text = ((float)(data.list[i].value / 10f)).ToString() + "%";
                            break;
                        case 26:
                            break;
                    }
                }
            }
        }

        void Proflie_OtherAttTips(string msg)
        {
            // msg is the special-label index; 0 requests the tip for attribute 24 and 1 for 25,
            // matching where initAttribute writes those values. Any other index leaves attId at 0,
            // and SpecialAttributes[index] is still indexed.
            int index = int.Parse(msg);

            int attId = 0;
            if (index == 0) {
                attId = 24;
            }else if(index == 1){
                attId = 25;
            }
            ToolTipsMgr.Instance.CreateAttributeTips(attId, ProfileAttribute.Instance.SpecialAttributes[index].transform.parent.position);
        }

        void Proflie_AttTips(string msg)
        {
            int index = int.Parse(msg);
            // attId is whatever initAttribute last stored in this slot; a slot never filled keeps
            // its default attId.
            ToolTipsMgr.Instance.CreateAttributeTips(ProfileAttribute.Instance.Attributes[index].attId, ProfileAttribute.Instance.Attributes[index].transform.position);
        }

        /// <summary>
        /// Rebuilds the local player's preview with a fashion tried on. Each part resolves in
        /// order: the argument, then the stored try id in FashionMgr, then the player's equipped
        /// fashion, then the normal equipment mesh. A non -1 argument is also saved in FashionMgr,
        /// so a later call for the other part keeps it. For example, tryFashion(-1, w) keeps a
        /// chest previewed earlier.
        /// </summary>
        public void tryFashion(int fashionChest = -1, int fashionWeapon = -1)
        {
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject);
                charactor = null;
            }

            Model model = null;
            // Mesh names for all five parts come from the normal equipment first; fashion pieces
            // only replace the hand and body meshes.
            string mesh_face = s_item_info.GetDataById(App.game.localUserData.head).mesh;
            string mesh_body = s_item_info.GetDataById(App.game.localUserData.chest).mesh;
            string mesh_waist = s_item_info.GetDataById(App.game.localUserData.ring).mesh;
            string mesh_foot = s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
            string mesh_hand = s_item_info.GetDataById(App.game.localUserData.weapon).mesh;

            if (fashionWeapon != -1)
            {
                FashionMgr.Instance.TryWeaponID = fashionWeapon;
                mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
            }
            else
            {
                // On return from this chain, fashionWeapon holds the resolved fashion weapon id or
                // -1. The effect step below relies on that value.
                fashionWeapon = FashionMgr.Instance.TryWeaponID;

                if (fashionWeapon != -1)
                {
                    mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
                }
                else
                {
                    fashionWeapon = App.game.localUserData.fashionWeapon;

                    if (fashionWeapon != -1)
                    {
                        mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
                    }
                }
            }

            // A fashion chest builds the preview with CreateFashionAvatarModel from the body and
            // hand meshes only. Face, waist and foot meshes are used only on the plain-avatar
            // path.
            if (fashionChest != -1)
            {
                FashionMgr.Instance.TryFashionID = fashionChest;
                mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                // Each career value 1 to 4 picks its own base model name and is passed a fixed
                // integer. Any other Career leaves model null, and the rebuild steps below then
                // dereference charactor.
                if (App.game.localUserData.Career == 1)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                }
                else if (App.game.localUserData.Career == 2)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                }
                else if (App.game.localUserData.Career == 4)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                }
                else if (App.game.localUserData.Career == 3)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                }
                
            }
            else
            {
                fashionChest = FashionMgr.Instance.TryFashionID;
                if (fashionChest != -1)
                {
                    mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                    if (App.game.localUserData.Career == 1)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                    }
                    else if (App.game.localUserData.Career == 2)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 4)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                    }
                    else if (App.game.localUserData.Career == 3)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                    }
                }
                else
                {
                    // Last level of the chest chain: the equipped fashion chest, and if none, a
                    // full avatar from all five equipment meshes.
                    fashionChest = App.game.localUserData.fashionChest;
                    if (fashionChest != -1)
                    {
                        mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                        if (App.game.localUserData.Career == 1)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                        }
                        else if (App.game.localUserData.Career == 2)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                        }
                        else if (App.game.localUserData.Career == 4)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                        }
                        else if (App.game.localUserData.Career == 3)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                        }
                    }
                    else if (App.game.localUserData.Career == 1)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 2);
                    }
                    else if (App.game.localUserData.Career == 2)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 3)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 4)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 3);
                    }
                }
            }
            
            // Every rebuild runs the same steps from here: wing, shader swap, looping "breath"
            // animation, effects, GUI layer, parenting and placement.
            charactor = model;


            // The wing row is looked up by wingLv; when no row matches, no wing is attached.
            s_wing_info.s_wing_info_data ret = s_wing_info.GetDataById(App.game.localUserData.wingLv);

            if(null != ret)
                  ModelFact.CreateWing(ret.model_id, charactor, App.game.localUserData.Career);

            SkinnedMeshRenderer skmr = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skmr)
            {
                // Every skinned and plain mesh renderer gets the "Seed/chooseCharacter" shader.
                // Shader.Find returns null when that shader is absent from the build.
                skmr.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            MeshRenderer[] arrMr = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < arrMr.Length; i++)
            {
                arrMr[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            ///////////// -------- add skill effect ---------/////////////
            if (fashionWeapon == -1)
            {
                // Equipment glow effects are added only for parts still showing normal gear: the
                // weapon effect when no fashion weapon resolved, the role effect when no fashion
                // chest resolved.
                ModelFact.CreateWeaponEffect(App.game.localUserData.weapon, model);
            }

            if (fashionChest == -1)
            {
                ModelFact.CreateRoleEffect(App.game.localUserData.necklace, App.game.localUserData.head, App.game.localUserData.weapon, App.game.localUserData.chest, App.game.localUserData.ring, App.game.localUserData.shoes, App.game.localUserData.Career, model);
            }
            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != gui)
            {
                // UpCount on the view's GUIModel is reset to 0 after each change to the shown
                // content; the same reset appears in the tab and effect handlers.
                gui.UpCount = 0;
            }
            int layer = LayerMask.NameToLayer("GUI");
            // The root and every descendant, inactive ones included through the true flag, move to
            // the "GUI" layer so the whole model and its effects share one layer.
            charactor.baseModel.layer = layer;
            Transform[] objArr = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform obj in objArr)
            {
                obj.gameObject.layer = layer;
            }
            charactor.baseModel.transform.parent = Profile.Instance.Model;
            // Placement is in the Model holder's local space: 100 units down, 380 forward, scale
            // 110. Yaw is set in world space to 170, or 190 when Career is 4.
            charactor.baseModel.transform.localPosition = new Vector3(0, -100, 380);
            charactor.baseModel.transform.localScale = new Vector3(110, 110, 110);
            charactor.baseModel.transform.eulerAngles = new Vector3(0.0f, 170, 0.0f);
            if (App.game.localUserData.Career == 4)
            {
                charactor.baseModel.transform.eulerAngles = new Vector3(0.0f, 190, 0.0f);
            }
        }


        /// <summary>
        /// Rebuilds the local player's preview after a wear or remove. With bfashion true, the
        /// weapon uses the try-on or else the equipped fashion. The chest uses only the equipped
        /// fashion, and TryFashionID is cleared when one exists. With bfashion false, the weapon
        /// uses only the equipped fashion, and TryWeaponID is cleared when one exists. The chest
        /// then follows try-on, then equipped fashion, then plain gear.
        /// </summary>
        public void changeFashion(bool bfashion = true)
        {
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject);
                charactor = null;
            }
            Model model = null;
            string mesh_face = s_item_info.GetDataById(App.game.localUserData.head).mesh;
            string mesh_body = s_item_info.GetDataById(App.game.localUserData.chest).mesh;
            string mesh_waist = s_item_info.GetDataById(App.game.localUserData.ring).mesh;
            string mesh_foot = s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
            string mesh_hand = s_item_info.GetDataById(App.game.localUserData.weapon).mesh;

            int fashionWeapon = -1;
            int fashionChest = -1;
            if (bfashion)
            {
                // Same two-step weapon chain as tryFashion, without the explicit-argument step.
                fashionWeapon = FashionMgr.Instance.TryWeaponID;

                if (fashionWeapon != -1)
                {
                    mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
                }
                else
                {
                    fashionWeapon = App.game.localUserData.fashionWeapon;

                    if (fashionWeapon != -1)
                    {
                        mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
                    }
                }


                // The chest here skips TryFashionID and goes straight to the equipped fashion; a
                // previewed chest is dropped when an equipped one exists.
                fashionChest = App.game.localUserData.fashionChest;
                if (fashionChest != -1)
                {
                    FashionMgr.Instance.TryFashionID = -1;
                    mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                    if (App.game.localUserData.Career == 1)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                    }
                    else if (App.game.localUserData.Career == 2)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 4)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                    }
                    else if (App.game.localUserData.Career == 3)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                    }
                }
                else if (App.game.localUserData.Career == 1)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hou_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 2);
                }
                else if (App.game.localUserData.Career == 2)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                }
                else if (App.game.localUserData.Career == 3)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_tu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                }
                else if (App.game.localUserData.Career == 4)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_niu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 3);
                }
            }
            else
            {
                // With bfashion false, an unset fashionWeapon leaves mesh_hand as the normal
                // weapon, even when TryWeaponID holds a previewed weapon.
                fashionWeapon = App.game.localUserData.fashionWeapon;
                if (fashionWeapon != -1)
                {
                    FashionMgr.Instance.TryWeaponID = -1;
                    mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
                }

                // TryFashionID comes first here, so a chest being tried on stays on the preview
                // while weapon changes are shown.
                fashionChest = FashionMgr.Instance.TryFashionID;
                if (fashionChest != -1)
                {
                    mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                    if (App.game.localUserData.Career == 1)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                    }
                    else if (App.game.localUserData.Career == 2)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 4)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                    }
                    else if (App.game.localUserData.Career == 3)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                    }
                }
                else
                {
                    fashionChest = App.game.localUserData.fashionChest;
                    if (fashionChest != -1)
                    {
                        mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                        if (App.game.localUserData.Career == 1)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                        }
                        else if (App.game.localUserData.Career == 2)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                        }
                        else if (App.game.localUserData.Career == 4)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                        }
                        else if (App.game.localUserData.Career == 3)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                        }
                    }
                    else if (App.game.localUserData.Career == 1)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 2);
                    }
                    else if (App.game.localUserData.Career == 2)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 3)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 4)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 3);
                    }
                }
            }

            // From here the method repeats tryFashion's building steps, with fashionWeapon and
            // fashionChest deciding the effects the same way.
            charactor = model;

            s_wing_info.s_wing_info_data ret = s_wing_info.GetDataById(App.game.localUserData.wingLv);

            if(null != ret)
                 ModelFact.CreateWing(ret.model_id, charactor, App.game.localUserData.Career);

            SkinnedMeshRenderer skmr = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skmr)
            {
                skmr.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            MeshRenderer[] arrMr = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < arrMr.Length; i++)
            {
                arrMr[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            ///////////// -------- add skill effect ---------/////////////
            if (fashionWeapon == -1)
            {
                ModelFact.CreateWeaponEffect(App.game.localUserData.weapon, model);
            }

            if (fashionChest == -1)
            {
                ModelFact.CreateRoleEffect(App.game.localUserData.necklace, App.game.localUserData.head, App.game.localUserData.weapon, App.game.localUserData.chest, App.game.localUserData.ring, App.game.localUserData.shoes, App.game.localUserData.Career, model);
            }
            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != gui)
            {
                gui.UpCount = 0;
            }
            int layer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = layer;
            Transform[] objArr = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform obj in objArr)
            {
                obj.gameObject.layer = layer;
            }
            charactor.baseModel.transform.parent = Profile.Instance.Model;
            charactor.baseModel.transform.localPosition = new Vector3(0, -100, 380);
            charactor.baseModel.transform.localScale = new Vector3(110, 110, 110);
            charactor.baseModel.transform.eulerAngles = new Vector3(0.0f, 170, 0.0f);
            if (App.game.localUserData.Career == 4)
            {
                charactor.baseModel.transform.eulerAngles = new Vector3(0.0f, 190, 0.0f);
            }
        }

        public void initProfile(ProfileInfoResponse data)
        {
            // Another player's profile switches the view to its other-user layout; the argument is
            // true when friend_relation_level is 1.
            if (data.role_id != App.game.localUserData.UserID)
            {
                Profile.Instance.IsOtherUser(data.friend_relation_level == 1);
            }

            // tipEvent.Tag names the active panel for Profile_Tips; the tab handlers set it to
            // "profile", "fashion" or "equip".
            Profile.Instance.tipEvent.Tag = "profile";

            int fashionChest = -1;
            int fashionWeapon = -1;
            Model model = null;
            // Base meshes come from the response's equipment, so another player is shown in their
            // own gear.
            string mesh_face = s_item_info.GetDataById(data.equipment.head).mesh;
            string mesh_body = s_item_info.GetDataById(data.equipment.chest).mesh;
            string mesh_waist = s_item_info.GetDataById(data.equipment.ring).mesh;
            string mesh_foot = s_item_info.GetDataById(data.equipment.shoes).mesh;
            string mesh_hand = s_item_info.GetDataById(data.equipment.weapon).mesh;

            // For the local player, fashion ids and the fashion model's career come from
            // localUserData, while the plain avatar uses data.career.
            if (data.role_id == App.game.localUserData.UserID)
            {
                if (App.game.localUserData.fashionWeapon != -1)
                {
                    mesh_hand = s_item_info.GetDataById(App.game.localUserData.fashionWeapon).mesh;
                }

                if (App.game.localUserData.fashionChest != -1)
                {
                    mesh_body = s_item_info.GetDataById(App.game.localUserData.fashionChest).mesh;
                    if (App.game.localUserData.Career == 1)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                    }
                    else if (App.game.localUserData.Career == 2)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                    }
                    else if (App.game.localUserData.Career == 4)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                    }
                    else if (App.game.localUserData.Career == 3)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                    }
                }
                else if (data.career == 1)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hou_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 2);
                }
                else if (data.career == 2)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                }
                else if (data.career == 3)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_tu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                }
                else if (data.career == 4)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_niu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 3);
                }
            }
            else
            {
                // For another player, every owned fashion in data.fashions is scanned. smalltype 1
                // counts as a weapon and 2 as a chest; ids with no item row are skipped. When
                // several match, the last one in the list wins.
                for (int i = 0; i < data.fashions.Count; i++)
                {
                    s_item_info.s_item_info_data ret = s_item_info.GetDataById(data.fashions[i]);
                    if (ret != null)
                    {
                        if (ret.smalltype == 1)
                        {
                            fashionWeapon = ret.id;
                        }
                        else if (ret.smalltype == 2)
                        {
                            fashionChest = ret.id;
                        }
                    }
                }

                if (fashionWeapon != -1)
                {
                    mesh_hand = s_item_info.GetDataById(fashionWeapon).mesh;
                }

                if (fashionChest != -1)
                {
                    mesh_body = s_item_info.GetDataById(fashionChest).mesh;
                    if (data.career == 1)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", mesh_body, mesh_hand, 2);
                    }
                    else if (data.career == 2)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", mesh_body, mesh_hand, 1);
                    }
                    else if (data.career == 4)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", mesh_body, mesh_hand, 3);
                    }
                    else if (data.career == 3)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", mesh_body, mesh_hand, 1);
                    }
                }
                else if (data.career == 1)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hou_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 2);
                }
                else if (data.career == 2)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                }
                else if (data.career == 3)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_tu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 1);
                }
                else if (data.career == 4)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_niu_base", mesh_face, mesh_body, mesh_waist, mesh_foot, mesh_hand, 3);
                }
            }

            charactor = model;

            // The wing comes from the response's wing_id, so another player's wing is shown rather
            // than the local one.
            s_wing_info.s_wing_info_data ret2 = s_wing_info.GetDataById(data.wing_id);

            if (null != ret2)
                 ModelFact.CreateWing(ret2.model_id, charactor, data.career);

            SkinnedMeshRenderer skmr = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skmr)
            {
                skmr.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            MeshRenderer[] arrMr = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < arrMr.Length; i++)
            {
                arrMr[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");

            ///////////// -------- add skill effect ---------/////////////
            if (data.role_id == App.game.localUserData.UserID)
            {
                if (App.game.localUserData.fashionChest == -1)
                {
                    ModelFact.CreateRoleEffect(data.equipment.necklace, data.equipment.head, data.equipment.weapon, data.equipment.chest, data.equipment.ring, data.equipment.shoes, data.career, model);
                }
                if (App.game.localUserData.fashionWeapon == -1)
                {
                    ModelFact.CreateWeaponEffect(data.equipment.weapon, model);
                }
            }
            else
            {
                if (fashionChest == -1)
                {
                    ModelFact.CreateRoleEffect(data.equipment.necklace, data.equipment.head, data.equipment.weapon, data.equipment.chest, data.equipment.ring, data.equipment.shoes, data.career, model);
                }

                if (fashionWeapon == -1)
                {
                    ModelFact.CreateWeaponEffect(data.equipment.weapon, model);
                }
            }



            ///////////////////////////////////////
            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != gui)
            {
                gui.UpCount = 0;
            }


            int layer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = layer;
            Transform[] objArr = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform obj in objArr)
            {
                obj.gameObject.layer = layer;
            }
            charactor.baseModel.transform.parent = Profile.Instance.Model;
            charactor.baseModel.transform.localPosition = new Vector3(0, -100, 380);
            charactor.baseModel.transform.localScale = new Vector3(110, 110, 110);
            charactor.baseModel.transform.eulerAngles = new Vector3(0.0f, 170, 0.0f);
            if (data.career == 4)
            {
                charactor.baseModel.transform.eulerAngles = new Vector3(0.0f, 190, 0.0f);
            }

            if (SysUtil.HasValue(data.equipment))
            {
                // Slot order necklace, head, weapon, chest, ring, shoes fixes EquipmentItems
                // indexes 0 to 5. Profile_ClickItem reads the same indexes.
                List<int> equips = new List<int>();
                equips.Add(data.equipment.necklace);
                equips.Add(data.equipment.head);
                equips.Add(data.equipment.weapon);
                equips.Add(data.equipment.chest);
                equips.Add(data.equipment.ring);
                equips.Add(data.equipment.shoes);

                for (int i = 0; i < equips.Count; i++)
                {
                    // Writes each slot index and item id to the debug log.
                    Debuger.Log("equips[i] " + i.ToString() + " , " + equips[i]);
                    s_item_info.s_item_info_data ret = s_item_info.GetDataById(equips[i]);
                    if (ret != null)
                    {
                        ProfileEquipment.Instance.EquipmentItems[i].Id = ret.id;

                        ProfileEquipment.Instance.EquipmentItems[i].Icon.SetTexture(ret.icon);
                        ProfileEquipment.Instance.EquipmentItems[i].bg.spriteName = CommonTools.GetItemQualityBg(ret.quality);
                        ProfileEquipment.Instance.EquipmentItems[i].Level.text = "Lv" + ret.requireLevel.ToString();

                        // The item's smalltype is used as the slot position to match refine and
                        // gild entries. If several entries share a position, the last one in the
                        // list wins; with no match the level stays 0.
                        int pos = ret.smalltype;
                        int level = 0;
                        for (int j = 0; j < data.refine_list.Count; j++)
                        {
                            if ((int)data.refine_list[j].position_type == pos)
                            {
                                level = data.refine_list[j].level;
                            }
                        }
                        // The first refine row for this career, position and level supplies a
                        // comma-separated list of icon names; an empty query result makes [0]
                        // throw.
                        string[] icons = s_equip_refine_info.GetDataByQuery(new string[3] { "requireCareer", "type", "level" }, new string[3] { "==", "==", "==" }, new string[3] { data.career.ToString(), pos.ToString(), level.ToString() })[0].icon.Split(',');
                        // The devour sprites are filled in order. Slots beyond the icon count
                        // shrink to zero scale, so two icon names with four devour slots show the
                        // first two and hide the last two.
                        for (int k = 0; k < ProfileEquipment.Instance.EquipmentItems[i].devour.Length; k++)
                        {
                            if (k < icons.Length)
                            {
                                ProfileEquipment.Instance.EquipmentItems[i].devour[k].spriteName = icons[k];
                                ProfileEquipment.Instance.EquipmentItems[i].devour[k].transform.localScale = Vector3.one;
                            }
                            else
                            {
                                ProfileEquipment.Instance.EquipmentItems[i].devour[k].transform.localScale = Vector3.zero;
                            }
                        }

                        int lv = 0;
                        if (data.role_id == App.game.localUserData.UserID)
                        {
                            // The local player's gild level comes from localUserData.gildData
                            // indexed by smalltype, not from the response's gild_list.
                            lv = App.game.localUserData.gildData[(int)ret.smalltype];
                        }
                        else
                        {
                            for (int j = 0; j < data.gild_list.Count; j++)
                            {
                                if ((int)data.gild_list[j].position_type == pos)
                                {
                                    lv = data.gild_list[j].level;
                                }
                            }

                        }

                        int imageId = 0;
                        ProfileEquipment.Instance.EquipmentItems[i].GoldLv.text = "+" + lv;
                        // A gild level of 0 looks up the image for level 1. A positive image id
                        // turns on effect[id - 1], so image 3 activates effect[2]. An image id of
                        // 0 or less turns nothing on, and effects switched on earlier stay on.
                        if (lv == 0)
                        {
                            imageId = GetImageId(1, pos);

                        }
                        else
                        {

                            imageId = GetImageId(lv, pos);

                        }
                        if (imageId > 0)
                        {
                            ProfileEquipment.Instance.EquipmentItems[i].effect[imageId - 1].gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // An id with no item row marks the slot empty with Id -1 and clears its
                        // icon; the other widgets in that slot keep their old values.
                        ProfileEquipment.Instance.EquipmentItems[i].Id = -1;
                        ProfileEquipment.Instance.EquipmentItems[i].Icon.SetTexture(string.Empty);
                    }
                }
            }
           
            if (SysUtil.HasValue(data))
            {
                Profile.Instance.NickName.text = data.nickname;
                Profile.Instance.Level.text = "Lv." + data.level.ToString();

                // The league label is set only when a league row is found; otherwise it keeps its
                // previous text.
                s_league_info.s_league_info_data leagueinfo = CommonTools.GetLeagueInfo(data.league);
                if (leagueinfo != null)
                {
                    Profile.Instance.League.text = App.game.multiLangMgr.GetText(leagueinfo.name);
                }

                Profile.Instance.Exp.text = data.exp.ToString() + "/" + data.expmax.ToString();

                //新的转职继任表定义为level/10+1
                int stageLevel = data.level / 10 + 1;
                List<s_promotion_info.s_promotion_info_data> l = null;
                // The stage is level / 10 + 1, so level 35 looks up stage 4. With no row for that
                // stage it retries level / 10, stage 3. If that also finds nothing, the career
                // label is left unchanged.
                l = s_promotion_info.GetDataByQuery(new string[2] { "career", "stage" }, new string[2] { "==", "==" }, new string[2] { data.career.ToString(), stageLevel.ToString() });
                if (l.Count > 0)
                {
                    Profile.Instance.Career.text = App.game.multiLangMgr.GetText("career") + ":" + App.game.multiLangMgr.GetText(l[0].careerName);
                }
                else
                {
                    stageLevel = data.level / 10;
                    List<s_promotion_info.s_promotion_info_data> l2 = null;
                    l2 = s_promotion_info.GetDataByQuery(new string[2] { "career", "stage" }, new string[2] { "==", "==" }, new string[2] { data.career.ToString(), stageLevel.ToString() });
                    if (l2.Count > 0)
                    {
                        Profile.Instance.Career.text = App.game.multiLangMgr.GetText("career") + ":" + App.game.multiLangMgr.GetText(l2[0].careerName);
                    }
                }

               
                Profile.Instance.UserId.text = App.game.multiLangMgr.GetText("friends_userid") + data.role_id.ToString();
            }


            // These fields are saved after the view is filled and give the chat and friend
            // handlers their target.
            role_id = data.role_id;
            role_level = data.level;
            role_career = data.career;
            role_name = data.nickname;
            if (SysUtil.HasValue(data.friend_relation_level))
            {
                role_relation = data.friend_relation_level;
            }


            if (data.vip_level > 0)
            {
                Profile.Instance.VIP.localScale = Vector3.one;
                UISprite[] sprites = Profile.Instance.VIP.gameObject.GetComponentsInChildren<UISprite>(true);
                foreach (UISprite obj in sprites)
                {
                    // Levels below 10 get a zero-padded sprite name, so 7 gives "vip_07" and 12
                    // gives "vip_12". Every UISprite under the VIP node, inactive ones included,
                    // receives the same name.
                    if (data.vip_level < 10)
                    {
                        obj.spriteName = "vip_0" + data.vip_level.ToString();
                    }
                    else
                    {
                        obj.spriteName = "vip_" + data.vip_level.ToString();
                    }
                }
            }
            else
            {
                // A VIP level of 0 or less hides the badge by zero scale.
                Profile.Instance.VIP.localScale = Vector3.zero;
            }

            Profile.Instance.FightingCapacity.text = data.combat_power.ToString();

            // Raises the "ProFinishEventCallBack" GUI event through ProFinish; the delegate is
            // null until RegisterEvents has run.
            ProFinishEventCallBack();

            //title
            if (data.role_id == App.game.localUserData.UserID)
            {
                SetMainTitle(data.title_id);
            }
            else
            {
                if (data.group_info != null)
                {
                    SetMainTitle(data.title_id, false, data.group_info.name, data.group_info.level);
                }
                else
                {
                    SetMainTitle(data.title_id, false, String.Empty, 0);
                }
            }

            // Runs last so tab 5 is placed under whichever tabs ended up visible after this
            // profile's layout.
            UpdateEffectTab();
        }


        public string GetTimes(int time)
        {

            string res = string.Empty;
            // Both values truncate: 90000 seconds gives 1 day and shows the day text; 7200 gives 2
            // hours. Anything under an hour, 0 included, is shown as 1 hour.
            int day = time / 60 / 60 / 24;
            int hour = time / 60 / 60;
            if (day > 0)
            {
                res = day.ToString() + App.game.multiLangMgr.GetText(700392);
            }
            else if (hour > 0)
            {
                res = hour.ToString() + App.game.multiLangMgr.GetText(700393);
            }
            else
            {
                hour = 1;
                res = hour.ToString() + App.game.multiLangMgr.GetText(700393);
            }
            // The final string is the lead-in text followed by the count and its unit text.
            string sys = App.game.multiLangMgr.GetText(700394);
            sys += res;
            return sys;
        }

        public void UpdateTime(FashionInfo info)
        {
        }

        public void UpdateItem(FashionInfo info)
        {
        }



        //Fashion
        public void UpdateFashions()
        {
            List<s_fashion_info.s_fashion_info_data> fashions = null;
            // Only fashions whose requireCareer equals the local player's Career are listed.
            fashions = s_fashion_info.GetDataByQuery(new string[1] { "requireCareer" }, new string[1] { "==" }, new string[1] { App.game.localUserData.Career.ToString() });
            for (int i = 0; i < fashions.Count; i++)
            {
                s_fashion_info.s_fashion_info_data ret = fashions[i];

                // Fashion rows with sell_status 2 are left out of both lists and are not added to
                // FashionMgr.
                if (ret.sell_status != 2)
                {
                    s_item_info.s_item_info_data r = s_item_info.GetDataById(ret.id);

                    if (r != null)
                    {
                        string attri = r.properties;
                        string attrivalue = r.propertiesValue;
                        string[] as1 = attri.Split(',');
                        string[] as2 = attrivalue.Split(',');

                        FashionInfo info = null;
                        // An existing FashionInfo in FashionMgr is reused so its state and level
                        // carry over; a new one starts from defaults with only the id set.
                        info = FashionMgr.Instance.GetFashionById(ret.id);
                        if (info == null)
                        {
                            info = new FashionInfo();
                            info.fashionid = ret.id;
                        }
                        info.type = (int)r.smalltype;

                        string name = string.Empty;
                        // A fashion with state 0 shows no level suffix at level 0, while any other
                        // state shows "Lv0". At level 2 both show " Lv2" after the name.
                        if (info.state == 0)
                        {
                            name = App.game.multiLangMgr.GetText(r.name) + ' ' + (info.level > 0 ? string.Format("Lv{0}", info.level) : string.Empty);
                        }
                        else
                        {
                            name = App.game.multiLangMgr.GetText(r.name) + ' ' + (info.level > 0 ? string.Format("Lv{0}", info.level) : "Lv0");
                        }


                        string attributeName1 = string.Empty;
                        string attributeName2 = string.Empty;
                        string attributeName3 = string.Empty;
                        // Property ids and values are paired by position from the two comma lists.
                        // One, two, or three or more pairs fill that many lines; lists of
                        // different lengths below three fill none. Beyond three pairs, only the
                        // first three are shown.
                        if (as1.Length == 1 && as2.Length == 1)
                        {
                            attributeName1 += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(as1[0])).name);
                            attributeName1 += "+";
                            attributeName1 += CalculateFashionProperty(int.Parse(as2[0]), info.level);
                        }
                        else if (as1.Length == 2 && as2.Length == 2)
                        {
                            attributeName1 += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(as1[0])).name);
                            attributeName1 += "+";
                            attributeName1 += CalculateFashionProperty(int.Parse(as2[0]), info.level);

                            attributeName2 += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(as1[1])).name);
                            attributeName2 += "+";
                            attributeName2 += CalculateFashionProperty(int.Parse(as2[1]), info.level);
                        }
                        else if (as1.Length >= 3 && as2.Length >= 3)
                        {
                            attributeName1 += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(as1[0])).name);
                            attributeName1 += "+";
                            attributeName1 += CalculateFashionProperty(int.Parse(as2[0]), info.level);

                            attributeName2 += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(as1[1])).name);
                            attributeName2 += "+";
                            attributeName2 += CalculateFashionProperty(int.Parse(as2[1]), info.level);

                            attributeName3 += App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(as1[2])).name);
                            attributeName3 += "+";
                            attributeName3 += CalculateFashionProperty(int.Parse(as2[2]), info.level);
                        }

                        // smalltype 2 rows go to the clothing list and smalltype 1 rows to the
                        // weapon list; any other smalltype is only registered with FashionMgr.
                        if (r.smalltype == 2)
                        {
                            Profile.Instance.AddFashionItem(ret.id, info.state, name, r.icon, attributeName1, attributeName2, attributeName3, string.Empty, string.Empty, App.game.multiLangMgr.GetText(ret.text));
                        }
                        else if (r.smalltype == 1)
                        {
                            Profile.Instance.AddFashionWeaponItem(ret.id, info.state, name, r.icon, attributeName1, attributeName2, attributeName3, string.Empty, string.Empty, App.game.multiLangMgr.GetText(ret.text));
                        }

                        // A newly created FashionInfo is added to FashionMgr after the UI row
                        // exists, so repeat calls reuse it instead of adding duplicates.
                        if (FashionMgr.Instance.GetFashionById(ret.id) == null)
                        {
                            FashionMgr.Instance.AddFashion(info);
                        }
                    }
                }
            }
            // Raises the "FashionFinishEventCallBack" GUI event through FashionFinish once all
            // rows are added.
            FashionFinishEventCallBack();
            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != gui)
            {
                gui.UpCount = 0;
            }
        }

        private int CalculateFashionProperty(int property, int level)
        {
            // The stat grows linearly with level and is truncated. With a configured factor of
            // 0.1, a base of 100 at level 3 gives 100 * 1.3 = 130. The config string is parsed on
            // every call.
            return (int)(property * (1 + float.Parse(SysDef.GetConfig("equip_dfashion_level")) * level));
        }

        //衣服ui事件
        private void Profile_FashionPress(string msg)
        {
            // msg is a fashion id; nothing happens unless both the clothing list row and the
            // FashionMgr entry exist.
            int i = int.Parse(msg);
            FashionItem item = Profile.Instance.GetFashionItemById(i);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            if ((item != null) && (info != null))
            {
                FashionItemDesc itemDesc = Profile.Instance.GetFashionItemDescById(i);

                if (itemDesc != null)
                {
                    // State 0 swaps the row for its description panel and sets uistate 1. The buy
                    // button shows only when sell_status is 0; otherwise a fixed text replaces the
                    // description. A menu_ui of 0 then sets uistate 2. Any other state only
                    // updates the preview.
                    if (info.state == 0)
                    {
                        info.uistate = 1;
                        item.gameObject.SetActive(false);
                        itemDesc.gameObject.SetActive(true);
                        //Description
                        if (s_fashion_info.GetDataById(i).sell_status == 0)
                        {
                            itemDesc.description.text = App.game.multiLangMgr.GetText(s_fashion_info.GetDataById(i).text);
                            itemDesc.button.gameObject.SetActive(true);
                        }
                        else
                        {
                            itemDesc.description.text = App.game.multiLangMgr.GetText(21000383);
                            itemDesc.button.gameObject.SetActive(false);
                        }

                        if (s_fashion_info.GetDataById(i).menu_ui == 0)
                        {
                            info.uistate = 2;
                        }
                        // The preview is rebuilt only when this fashion is not already the tried
                        // chest, so repeated presses do not recreate the model.
                        if (FashionMgr.Instance.TryFashionID != info.fashionid)
                        {
                            tryFashion(info.fashionid, -1);
                        }
                        Instance.UpdateFashionUIState(info);
                    }
                    else
                    {
                        if (FashionMgr.Instance.TryFashionID != info.fashionid)
                        {
                            tryFashion(info.fashionid, -1);
                        }
                    }
                }
                // Runs for every pressed fashion that has both a row and an entry, whether or not
                // the description panel was found.
                FashionMgr.Instance.UpdateFashionUIState(info.fashionid, 0, info.type);
            }
        }

        //衣服ui事件
        private void Profile_FashionSelected(string msg)
        {
            // Returns the entry to uistate 0 and pushes that to the matching list through
            // UpdateFashionUIState.
            int i = int.Parse(msg);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            s_fashion_info.s_fashion_info_data ret = s_fashion_info.GetDataById(i);

            info.uistate = 0;
            Instance.UpdateFashionUIState(info);
        }
        private void Profile_Get(string msg)
        {
            int i = int.Parse(msg);

            s_fashion_info.s_fashion_info_data ret = s_fashion_info.GetDataById(i);
            // menu_ui values 1 and 3 open the treasure frame on its equipment tab and close this
            // window; other values do nothing. If the treasure frame is already open, nothing
            // happens.
            switch (ret.menu_ui)
            {
                case 1:
                    if (Seed.JPTreasureFrame.Instance == null)
                    {
                        // Register must come before ShowFrame, and SetEquipTap relies on
                        // JPTreasureFrame.Instance, which is null just above.
                        JPTreasureFrame.Register();
                        App.game.guiMgr.ShowFrame("JPTreasure");
                        Seed.JPTreasureFrame.Instance.SetEquipTap();
                        CloseDialog();
                    }
                    break;
                case 2:
                    break;
                case 3:
                    if (Seed.JPTreasureFrame.Instance == null)
                    {
                        JPTreasureFrame.Register();
                        App.game.guiMgr.ShowFrame("JPTreasure");
                        Seed.JPTreasureFrame.Instance.SetEquipTap();
                        CloseDialog();
                    }
                    break;
                case 4:
                    break;
            }
        }
        //武器ui事件
        private void Profile_wFashionPress(string msg)
        {
            // Weapon-list counterpart of Profile_FashionPress; it reads the weapon rows and
            // previews through the weapon argument of tryFashion.
            int i = int.Parse(msg);
            FashionItem item = Profile.Instance.GetWeaponFashionItemById(i);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            if ((item != null) && (info != null))
            {
                FashionItemDesc itemDesc = Profile.Instance.GetWeaponFashionItemDescById(i);

                if (itemDesc != null)
                {
                    if (info.state == 0)
                    {
                        info.uistate = 1;
                        item.gameObject.SetActive(false);
                        itemDesc.gameObject.SetActive(true);
                        //Description
                        if (s_fashion_info.GetDataById(i).sell_status == 0)
                        {
                            itemDesc.description.text = App.game.multiLangMgr.GetText(s_fashion_info.GetDataById(i).text);
                            itemDesc.button.gameObject.SetActive(true);
                        }
                        else
                        {
                            itemDesc.description.text = App.game.multiLangMgr.GetText(21000383);
                            itemDesc.button.gameObject.SetActive(false);
                        }

                        if (s_fashion_info.GetDataById(i).menu_ui == 0)
                        {
                            info.uistate = 2;
                        }
                        if (FashionMgr.Instance.TryWeaponID != info.fashionid)
                        {
                            tryFashion(-1, info.fashionid);
                        }
                        Instance.UpdateFashionUIState(info);
                    }
                    else
                    {
                        if (FashionMgr.Instance.TryWeaponID != info.fashionid)
                        {
                            tryFashion(-1, info.fashionid);
                        }
                    }
                }
                FashionMgr.Instance.UpdateFashionUIState(info.fashionid, 0, info.type);
            }
        }

        private void Profile_TakeOn(string msg)
        {
            int i = int.Parse(msg);
            // Ids of 0 or less are ignored. A valid id marks attributes for refresh, records the
            // id in FashionMgr.CurFashionID and sends the wear request.
            if (i > 0)
            {
                bUpdateProp = true;

                FashionMgr.Instance.CurFashionID = i;
                MsgUserInfo.WearFashion(i);
            }
        }

        private void Profile_TakeOff(string msg)
        {
            int i = int.Parse(msg);
            if (i > 0)
            {
                bUpdateProp = true;

                FashionMgr.Instance.CurFashionID = i;
                MsgUserInfo.UnWearFashion(i);
            }
        }

        private void Profile_FashionTap(string msg)
        {
            // Below the configured level the tab only shows a tip and returns, so tipEvent.Tag is
            // not switched to "fashion".
            int fashionNeedLevel = int.Parse(SysDef.GetConfig("role_init_fashion"));
            if (Profile.Instance.tapGroup != null)
            {
                if (fashionNeedLevel > App.game.localUserData.Level)
                {
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700498));
                    return;
                }
            }

            // While bFashion is false, each tap asks the server for the fashion package; once it
            // is true, the tap only resets the model's UpCount.
            if (!bFashion)
            {
                MsgUserInfo.FindPackageFashion();
            }
            else
            {
                GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
                if (null != gui)
                {
                    gui.UpCount = 0;
                }
            }

            Profile.Instance.tipEvent.Tag = "fashion";
        }

        private void Profile_BattleTap(string msg)
        {
            // Battle scores are requested once per opening; later taps show whatever
            // initBattleScore last wrote.
            if (!bBattle)
            {
                bBattle = true;
                MsgProfile.SendBattleScore();
            }
        }

        private void Profile_PropTap(string msg)
        {
            // Attributes are re-requested only after a wear or remove set bUpdateProp, and the
            // flag is cleared so later taps send nothing.
            if (bUpdateProp)
            {
                bUpdateProp = false;
                MsgProfile.SendAttribute();
            }

            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != gui)
            {
                gui.UpCount = 0;
            }

            Profile.Instance.tipEvent.Tag = "profile";
        }

        void certianBuyFashion(int id)
        {
        }

        //ui event buy fashion
        void Profile_Buy(string msg)
        {
            int i = int.Parse(msg);

            // Only a positive id that FashionMgr knows becomes currentSelectFashionID, the id that
            // buyDayFashionConfirmFinish later passes on.
            if (i > 0)
            {
                FashionMgr.Instance.CurFashionID = i;
                FashionInfo info = FashionMgr.Instance.GetFashionById(i);
                if (info != null)
                {
                    currentSelectFashionID = i;
                    buyDayFashionConfirm();
                }
            }
        }

        void buyDayFashionConfirm()
        {
        }

        void buyDayFashionConfirmFinish(int choice)
        {
            // Choice 1 only closes the select dialog; choice 2 closes it and goes on with
            // currentSelectFashionID. Other values do nothing.
            if (choice == 1)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog");
            }
            else if (choice == 2)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog");
                certianBuyFashion(currentSelectFashionID);
            }
        }


        void Profile_wTakeOn(string msg)
        {
            // Weapon counterpart of Profile_TakeOn, with the same id check and flag.
            int i = int.Parse(msg);
            if (i > 0)
            {
                bUpdateProp = true;

                FashionMgr.Instance.CurFashionID = i;
                MsgUserInfo.WearFashion(i);
            }
        }
        void Profile_wTakeOff(string msg)
        {
            int i = int.Parse(msg);
            if (i > 0)
            {
                bUpdateProp = true;

                FashionMgr.Instance.CurFashionID = i;
                MsgUserInfo.UnWearFashion(i);
            }
        }


        void Profile_wBuy(string msg)
        {
            int i = int.Parse(msg);

            if (i > 0)
            {
                FashionMgr.Instance.CurFashionID = i;
                FashionInfo info = FashionMgr.Instance.GetFashionById(i);
                if (info != null)
                {
                    currentSelectFashionID = i;
                    buyWDayFashionConfirm();
                }
            }
        }

        void buyWDayFashionConfirm()
        {
        }

        void Profile_ItemTip(string msg)
        {
            // msg is a fashion id; the tip shows only when the time row exists and holds a
            // positive item id.
            int i = int.Parse(msg);

            FashionTimeItem item = Profile.Instance.GetFashionTimeItemById(i);
            if ((item != null) && (item.itemid > 0))
            {
                ToolTipsMgr.Instance.CreateItemTips(item.itemid, 5);
            }
        }

        void Profile_wItemTip(string msg)
        {
            int i = int.Parse(msg);

            FashionTimeItem item = Profile.Instance.GetWeaponFashionTimeItemById(i);
            if ((item != null) && (item.itemid > 0))
            {
                ToolTipsMgr.Instance.CreateItemTips(item.itemid, 5);
            }
        }


        void Profile_Day(string msg)
        {
            int i = int.Parse(msg);

            // daystate 1 and 2 pick between the limited and permanent options. This handler acts
            // only when the state is 2, so tapping the option already chosen does nothing.
            FashionTimeItem item = Profile.Instance.GetFashionTimeItemById(i);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            if ((item != null) && (info != null) && (info.daystate == 2))
            {
                info.daystate = 1;
                item.forever.gameObject.SetActive(false);
                item.limit.gameObject.SetActive(true);
                UpdateItem(info);

            }
        }

        void Profile_Forever(string msg)
        {
            int i = int.Parse(msg);

            FashionTimeItem item = Profile.Instance.GetFashionTimeItemById(i);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            // The opposite toggle: acts only from state 1 and switches the widgets to the
            // permanent option.
            if ((item != null) && (info != null) && (info.daystate == 1))
            {
                info.daystate = 2;
                item.forever.gameObject.SetActive(true);
                item.limit.gameObject.SetActive(false);
                UpdateItem(info);
            }
        }

        void Profile_wDay(string msg)
        {
            int i = int.Parse(msg);

            FashionTimeItem item = Profile.Instance.GetWeaponFashionTimeItemById(i);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            if ((item != null) && (info != null) && (info.daystate == 2))
            {
                info.daystate = 1;
                item.forever.gameObject.SetActive(false);
                item.limit.gameObject.SetActive(true);
                UpdateItem(info);

            }
        }

        void Profile_wForever(string msg)
        {
            int i = int.Parse(msg);

            FashionTimeItem item = Profile.Instance.GetWeaponFashionTimeItemById(i);
            FashionInfo info = FashionMgr.Instance.GetFashionById(i);
            if ((item != null) && (info != null) && (info.daystate == 1))
            {
                info.daystate = 2;
                item.forever.gameObject.SetActive(true);
                item.limit.gameObject.SetActive(false);
                UpdateItem(info);
            }
        }


        void Profile_Delay(string msg)
        {
            int i = int.Parse(msg);
            if (i > 0)
            {
                FashionMgr.Instance.CurFashionID = i;
                FashionInfo info = FashionMgr.Instance.GetFashionById(i);
                if (info != null)
                {
                    // The extension request sends the id with the currently chosen daystate, so
                    // Day or Forever must be set before this.
                    MsgUserInfo.FashionExtendTime(i, info.daystate);
                }
            }
        }

        void Profile_wDelay(string msg)
        {
            int i = int.Parse(msg);
            if (i > 0)
            {
                FashionMgr.Instance.CurFashionID = i;
                FashionInfo info = FashionMgr.Instance.GetFashionById(i);
                if (info != null)
                {
                    MsgUserInfo.FashionExtendTime(i, info.daystate);
                }
            }
        }

        public void UpdateFashionState(FashionInfo info)
        {
            // type 1 is routed to the weapon list and every other type to the clothing list;
            // UpdateFashionUIState below splits the same way.
            if (info.type == 1)
            {
                Profile.Instance.UpdateWeaponFashionState(info.fashionid, info.state);
            }
            else
            {
                Profile.Instance.UpdateFashionState(info.fashionid, info.state);
            }
        }

        public void UpdateFashionUIState(FashionInfo info)
        {
            if (info.type == 1)
            {
                Profile.Instance.UpdateWeaponFashionUIState(info.fashionid, info.uistate);
            }
            else
            {
                Profile.Instance.UpdateFashionUIState(info.fashionid, info.uistate);
            }
        }


        /// <summary>
        /// The init flags are per frame instance, while titleTypeCount is static and so is computed
        /// at most once while the process runs.
        /// </summary>
        private bool myTitleInit = false;
        private bool allTitleInit = false;
        private static int titleTypeCount = 0;
        private bool selectMyTitleTag = true;
        private int nowTitleId = 0;


        void Profile_My_Title(string msg)
        {
            // The first tap of "my titles" in an opening only sets the flag and sends no request;
            // later taps send the list request.
            selectMyTitleTag = true;
            if (myTitleInit == false)
            {
                myTitleInit = true;
            }
            else
            {
                MsgRoleTitle.SendList();
            }
        }

        void Profile_All_Title(string msg)
        {
            // The full title list is built only on the first tap of each opening and kept in the
            // view after that.
            selectMyTitleTag = false;
            if (allTitleInit == false)
            {
                allTitleInit = true;
                Profile.Instance.SetTitleTag(GetAllTitleInfo());
            }
        }

        List<ProfileTitleUIInfo.Tag> GetAllTitleInfo()
        {
            List<ProfileTitleUIInfo.Tag> res = new List<ProfileTitleUIInfo.Tag>();

            //得到类型数量
            if (titleTypeCount == 0)
            {
                // Title ids are read as 1 to GetDataCount, and titleTypeCount becomes the largest
                // table_type found. Once set above 0, it is not recomputed.
                for (int i = 1; i <= s_title_info.GetDataCount(); i++)
                {
                    if (s_title_info.GetDataById(i).table_type > titleTypeCount)
                    {
                        titleTypeCount = s_title_info.GetDataById(i).table_type;
                    }
                }
            }

            // One tag is made for each type from 1 to the largest, so a type with no rows still
            // gets a tag with an empty name and no items.
            for (int i = titleTypeCount, index = 1; index <= i; index++)
            {
                ProfileTitleUIInfo.Tag Tag = new ProfileTitleUIInfo.Tag();
                Tag.titleName = string.Empty;
                Tag.itemList = new List<ProfileTitleUIInfo.Item>();
                int datCount = s_title_info.GetDataCount();
                for (int j = 1; j <= datCount; j++)
                {
                    if (s_title_info.GetDataById(j).table_type == index)
                    {
                        // The tag name comes from describe1 of the first row of that type.
                        Tag.titleName = App.game.multiLangMgr.GetText(s_title_info.GetDataById(j).describe1);
                        break;
                    }
                }
                for (int j = 1; j <= datCount; j++)
                {
                    if (s_title_info.GetDataById(j).table_type == index)
                    {
                        // Rows with requireCareer 0 are listed for every career; other rows only
                        // for the matching Career.
                        if (s_title_info.GetDataById(j).requireCareer == 0
                            || s_title_info.GetDataById(j).requireCareer == App.game.localUserData.Career)
                        {
                            s_title_info.s_title_info_data tempDat = s_title_info.GetDataById(j);
                            ProfileTitleUIInfo.Item tempItem = new ProfileTitleUIInfo.Item();
                            tempItem.titleId = tempDat.id;
							tempItem.resType = tempDat.titile_type;
							tempItem.disableTime = 0;
							// With resType 1, describe2 holds a text id and is parsed and
							// translated; otherwise it is used as the shown text as is.
							if (tempItem.resType == 1)
							{
								tempItem.resName = App.game.multiLangMgr.GetText (int.Parse (tempDat.describe2));
							}
							else
							{
								tempItem.resName = tempDat.describe2;
							}
                            Tag.itemList.Add(tempItem);
                        }
                    }
                }
                res.Add(Tag);
            }

            return res;
        }

        void Profile_Title_Tag(string msg)
        {
            // Refreshes the owned-title list only while the "my titles" view is selected.
            if (selectMyTitleTag)
            {
                MsgRoleTitle.SendList();
            }

            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != gui)
            {
                gui.UpCount = 0;
            }
        }

        //获得称号列表用来初始化玩家称号界面
        public void ShowMyTitle(title.ListResponse dataMsg)
        {
            // The server's current title id becomes nowTitleId, which Profile_Title_Enable
            // compares against.
            nowTitleId = dataMsg.now_title_id;
            Profile.Instance.SetMyTitle(GetMyTitleInfo(dataMsg.list), dataMsg.now_title_id);
            SetMainTitle(nowTitleId);
        }

        List<ProfileTitleUIInfo.Item> GetMyTitleInfo(List<title.ListResponse.TitleInfo> msgList)
        {
            List<ProfileTitleUIInfo.Item> res = new List<ProfileTitleUIInfo.Item>();

            for (int i = 0; i < msgList.Count; i++)
            {
                ProfileTitleUIInfo.Item tempItem = new ProfileTitleUIInfo.Item();
                // uiId is the position in the server list, so it follows server order, not title
                // id.
                tempItem.uiId = i;
                tempItem.titleId = msgList[i].title_id;
                s_title_info.s_title_info_data tempDat = s_title_info.GetDataById(tempItem.titleId);

                tempItem.resType = tempDat.titile_type;
                if (tempItem.resType == 1)
                {
                    //帮派权限显示帮派名
                    if (tempDat.type == 8)
                    {
                        // Guild-role titles, type 8, fill the text with the player's guild name
                        // and rank title and wrap it in "[00b0f0]" and "[-]" color markup.
                        tempItem.resName = "[00b0f0]" + App.game.multiLangMgr.GetText(int.Parse(tempDat.describe2), new string[] { App.game.localUserData.myGuildName, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(App.game.localUserData.myGuildStatusId).title1_id) }) + "[-]";
                    }
                    else
                    {
                        tempItem.resName = App.game.multiLangMgr.GetText(int.Parse(tempDat.describe2));
                    }
                }
                else
                {
                    tempItem.resName = tempDat.describe2;
                }


                // disableTime is copied from expired_second unchanged.
                tempItem.disableTime = msgList[i].expired_second;
                res.Add(tempItem);
            }

            return res;
        }

        void Profile_Title_Enable(string msg)
        {
            // Re-enabling the current title sends nothing. Otherwise nowTitleId is updated before
            // the request goes out, and myTitleState later uses that value.
            int nid = int.Parse(msg);
            if (nid == nowTitleId)
            {
                return;
            }
            else
            {
                nowTitleId = nid;
            }
            MsgRoleTitle.SendEnable(nowTitleId);
        }

        public void myTitleState(bool isSelect)
        {
            // When the result is not a selection, the current title becomes 0, meaning none.
            if (!isSelect)
            {
                nowTitleId = 0;
            }

            Profile.Instance.SetMyTitleState(nowTitleId);

            //update part data in game
            App.game.localUserData.titleId = nowTitleId;
            SetMainTitle(nowTitleId);
            // The in-world player gets the new title when the id is positive; otherwise its title
            // is removed through ActorBloodFrame. With no player object, only the data and view
            // change.
            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (player != null)
            {
                if (App.game.localUserData.titleId > 0)
                    player.AddTitle(App.game.localUserData.titleId, true);
                else
                    ActorBloodFrame.Instance.DeleteTitle(App.game.localUserData.UserID);
            }
        }

        void Profile_Title_Disable(string msg)
        {
            MsgRoleTitle.SendDisable();
        }

        void Profile_Title_Tip(string msg)
        {
            // msg carries two integers separated by a comma, the name text id and then the
            // description text id.
            int name = int.Parse(msg.Split(',')[0]);
            int desc = int.Parse(msg.Split(',')[1]);
            ToolTipsMgr.Instance.CreateTitleTips(name, desc);
        }

        //equip_effect
        void Profile_Effect_Tag(string msg)
        {
            // The effect list is built on the first tap only, because isInitEffect is cleared; the
            // tips tag switches to "equip" on every tap.
            if (isInitEffect)
            {
                isInitEffect = false;
                Profile.Instance.SetEffectTag(GetAllEffectInfo());
            }
            Profile.Instance.tipEvent.Tag = "equip";
        }

        public List<ProfileEffectUIInfo.Tag> GetAllEffectInfo()
        {
            List<ProfileEffectUIInfo.Tag> returnList = new List<ProfileEffectUIInfo.Tag>();

            // Same scan as GetAllTitleInfo over s_equip_effect_info ids 1 to GetDataCount: the
            // largest type gives the tag count, and it is cached in a static field.
            if (effectTypeCount == 0)
            {
                for (int i = 1; i <= s_equip_effect_info.GetDataCount(); i++)
                {
                    if (s_equip_effect_info.GetDataById(i).type > effectTypeCount)
                    {
                        effectTypeCount = s_equip_effect_info.GetDataById(i).type;
                    }
                }
            }

            for (int i = effectTypeCount, index = 1; index <= i; index++)
            {
                ProfileEffectUIInfo.Tag Tag = new ProfileEffectUIInfo.Tag();
                Tag.tagLabel = string.Empty;
                Tag.itemList = new List<ProfileEffectUIInfo.Item>();
                int datCount = s_equip_effect_info.GetDataCount();
                for (int j = 1; j <= datCount; j++)
                {
                    if (s_equip_effect_info.GetDataById(j).type == index)
                    {
                        Tag.tagLabel = App.game.multiLangMgr.GetText(s_equip_effect_info.GetDataById(j).type_declare);
                        break;
                    }
                }
                for (int j = 1; j <= datCount; j++)
                {
                    if (s_equip_effect_info.GetDataById(j).type == index)
                    {
                        // Rows with profession 100 are included for every career; others only when
                        // profession equals the local Career.
                        if (s_equip_effect_info.GetDataById(j).profession == 100
                            || s_equip_effect_info.GetDataById(j).profession == App.game.localUserData.Career)
                        {
                            s_equip_effect_info.s_equip_effect_info_data tempDat = s_equip_effect_info.GetDataById(j);
                            ProfileEffectUIInfo.Item tempItem = new ProfileEffectUIInfo.Item();
                            // The item's effectId is the row's parameter, and Profile_Effect_Show
                            // later passes it to Effect_Show.
                            tempItem.effectId = tempDat.parameter;
                            tempItem.itemLabel = App.game.multiLangMgr.GetText(tempDat.declare);
                            tempItem.resName = tempDat.icon;
                            Tag.itemList.Add(tempItem);
                        }
                    }
                }
                returnList.Add(Tag);
            }

            return returnList;
        }

        void Profile_Effect_Show(string msg)
        {
            // Without the include-inactive flag only active particle systems are found. Each one
            // and its parent are deactivated, which hides the equipment effects already on the
            // model before the chosen one is shown.
            ParticleSystem[] objparticles = charactor.baseModel.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < objparticles.Length; i++)
            {
                objparticles[i].gameObject.transform.parent.gameObject.SetActive(false);
                objparticles[i].gameObject.SetActive(false);
            }

            // The previous preview effect is only deactivated and dropped from the field; it is
            // not destroyed here.
            if (effectObj != null)
            {
                effectObj.gameObject.SetActive(false);
                effectObj = null;
            }
            // msg is parsed as the effect id.
            Effect_Show(int.Parse(msg));
        }





        UnityEngine.GameObject effectObj = null;


        private static int effectTypeCount = 0;

        private int lastEffectId = 0;

        public bool isInitEffect = true;

        private static Dictionary<string, int> dy = new Dictionary<string, int>();




        void Effect_Show(int id)
        {
            // The effect is attached to the preview's root, centred on it, given zero world
            // rotation and scaled to 0.8.
            effectObj = App.game.sceneMgr.effectManager.CreateModelEffect(id, charactor);
            effectObj.gameObject.transform.parent = charactor.baseModel.transform;
            effectObj.gameObject.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);

            effectObj.gameObject.transform.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
            effectObj.gameObject.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0.8f);

            ParticleScaler scale = effectObj.GetComponent<ParticleScaler>();
            float sy = 1.0f;
            if (null != MainPlayerInfo.Instance)
            {
                // The particle scale follows the main player info widget's x scale times 110,
                // matching the 110 model scale; without that widget it is 1.
                sy = MainPlayerInfo.Instance.transform.localScale.x * 110;
            }
            scale.Scale(sy, false);
            ParticleSystem[] objs = effectObj.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < objs.Length; i++)
            {
                // Particles are cleared so the effect starts fresh and nothing left from a
                // previous emission shows.
                objs[i].Clear();
            }

            ParticleEmitter[] emiters = effectObj.GetComponentsInChildren<ParticleEmitter>();
            for (int i = 0; i < emiters.Length; i++)
            {
                emiters[i].ClearParticles();
            }

            Transform[] objArr = effectObj.GetComponentsInChildren<Transform>(true);
            foreach (Transform obj in objArr)
            {
                // Every part of the effect takes the model's layer, which the rebuild methods set
                // to "GUI".
                obj.gameObject.layer = charactor.baseModel.layer;
            }

            GUIModel gui = Profile.Instance.Model.GetComponent<GUIModel>();
            if (gui != null)
            {
                gui.UpCount = 0;
            }
        }

        public int GetImageId(int lv, int part)
        {
            // Returns the image of the first row matching level and part; a pair with no row makes
            // [0] throw.
            int image = s_equip_dujin_info.GetDataByQuery(new string[2] { "level", "part" }, new string[2] { "==", "==" }, new string[2] { lv.ToString(), part.ToString() })[0].image;
            return image;
        }

        void SetEquipEffect()
        {

        }

        void Profile_ProFinishEventCallBack(string msg)
        {

        }
        void Profile_FashionFinishEventCallBack(string msg)
        {

        }

        void Profile_FashionTry(string msg)
        {

        }

        void Profile_WeaponTab(string msg)
        {

        }

        //头衔
        private void SetMainTitle(int id, bool isMine = true, string guildName = "", int statusId = 0)
        {
            // Id 0 shows no title: type stays 0 and the name stays empty.
            int type = 0;
            string name = string.Empty;

            if (id != 0)
            {
                s_title_info.s_title_info_data ret = s_title_info.GetDataById(id);
                type = ret.titile_type;
                if (ret.titile_type == 1)
                {
                    // Guild-role titles use the local guild name and rank when isMine is true;
                    // otherwise they use the guildName and statusId arguments, which initProfile
                    // takes from group_info.
                    if (ret.type == 8)
                    {
                        if (isMine)
                        {
                            name = "[00b0f0]" + App.game.multiLangMgr.GetText(int.Parse(ret.describe2), new string[] { App.game.localUserData.myGuildName, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(App.game.localUserData.myGuildStatusId).title1_id) }) + "[-]";
                        }
                        else
                        {
                            name = "[00b0f0]" + App.game.multiLangMgr.GetText(int.Parse(ret.describe2), new string[] { guildName, App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(statusId).title1_id) }) + "[-]";
                        }
                    }
                    else
                    {
                        name = App.game.multiLangMgr.GetText(int.Parse(ret.describe2));
                    }

                    
                }
                else
                {
                    name = ret.describe2;
                }
                
            }

            // Profile.Instance.SetMianTitle receives the title type and the text built above.
            Profile.Instance.SetMianTitle(type, name);
        }


        private string GetResNumbString(int numb)
        {
            // Numbers below 10000, negatives included, print as they are. Up to 99,999,999 they
            // print as whole ten-thousands plus "w", so 25000 gives "2w". Anything larger gives
            // "9999w+".
            if (numb < 10000)
            {
                return numb.ToString();
            }
            else if (numb >= 10000 && numb < 10000 * 10000)
            {
                return (numb / 10000).ToString() + "w";
            }
            else
            {
				return "9999w+";
			}
        }

        void CreateLights()
        {
            CommonTools.CreateLights(Profile.Instance.Model);
        }

        void Profile_Tips(string msg)
        {
            ShowTips(msg);
        }

        void ShowTips(string tag)
        {
            // The tag is the value last written to tipEvent.Tag. Each of "profile", "fashion" and
            // "equip" shows its own message; any other tag shows nothing.
            switch (tag)
            {
                case "profile":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000301), string.Empty);
                    break;
                case "fashion":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000302), string.Empty);
                    break;
                case "equip":
                    CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(21000303), string.Empty);
                    break;
            }
        }


        void Profile_Rank(string msg)
        {
            // Inside an NPC scene, its map id is saved on the scene manager before leaving, so it
            // can be used after the rank scene.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                NpcSceneState s = App.game.sceneMgr.State as NpcSceneState;
                App.game.sceneMgr.SceneLastNpcMapId = s.MapId;
            }
            // The leave-city message is sent before the rank scene state is created and entered.
            MsgScene.SendLeaveCity();

            RankSceneState state = new RankSceneState("obsidian_paihangbang", App.game.sceneMgr);
            App.game.sceneMgr.enterScene(state);
        }
    }
}
