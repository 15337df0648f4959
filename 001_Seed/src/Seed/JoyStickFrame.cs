/*
 * Turns the battle HUD's joystick and buttons into player actions: it moves the local player,
 * queues normal and skill attacks, and handles the medicine (potion) button and the auto-attack
 * toggle. Button handlers registered by name in RegisterEvents set flags such as pressDown, uptime
 * and guidePressStart. Update reads those flags each frame through UserControl, counts down the
 * medicine timer and drives the guide hold timer. Start must run before Update: it sets the static
 * Instance, reads the config values and applies the medicine time that passed while the frame was
 * gone. UnRegisteEvents stamps MedicineRecoverStamp so the next Start can work out that elapsed
 * time.
 */
namespace Seed
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;

    class JoyStickFrame : GUIFrame
    {
        /// <summary>
        /// True while the attack button is held; UserControl adds another combo hit every
        /// presstimeB seconds while it stays true.
        /// </summary>
        public bool pressDown = false;
        private float presstime = 0;
        private const float presstimeB = 0.2f;

        private bool enable = true;
        public const float scale = 0.4f;

        /// <summary>
        /// Seconds since the last SendPlayerMove. It starts at 1 so that the first move is sent at
        /// once. Moves are then sent at most once every timetotalB (0.1 s).
        /// </summary>
        private float timetotal = 1f;
        private const float timetotalB = 0.1f;
        private bool issend = false;
        /// <summary>
        /// Countdown started by AttackPressUp (0.3 s). When it runs out, UserControl sets
        /// isLeaveAttack so the stick can move the player again during attack states 3 and 4.
        /// </summary>
        private float uptime = 0;

        private Vector3 CurrentRotation = Vector3.zero;
        private Vector3 LastSendRotation = Vector3.zero;

        private bool isLeaveAttack = true;
        private int medicineRecoverTime;
        /// <summary>
        /// Seconds the guide skill button has been held. Update fires joystick_GuidePress once this
        /// reaches 1.
        /// </summary>
        private float guideTag = 0f;
        private bool guidePressStart = false;

        /// <summary>
        /// Highest player level for which Update refreshes the cooldown effect on the skill
        /// buttons, read from the skill_effect_level config.
        /// </summary>
        private int effectlevel = 0;

        public static JoyStickFrame Instance = null;

        public bool usingMedicine = false;

        public joystickWarpper _joystickWarpper;

        public override void RegisterEvents()
        {
            App.game.guiMgr.RegisterEvent("AttackPressUp", AttackPressUp);
            App.game.guiMgr.RegisterEvent("AttackPressDown", AttackPressDown);
            App.game.guiMgr.RegisterEvent("SkillClick", SkillEvent);
            App.game.guiMgr.RegisterEvent("SkillClickDown", SkillClickDown);
            App.game.guiMgr.RegisterEvent("SkillClickUp", SkillClickUp);
            App.game.guiMgr.RegisterEvent("SkillMsg", SkillMsg);
            App.game.guiMgr.RegisterEvent("Medicine_ClickTakenItem", joystick_UseMedicine);
            App.game.guiMgr.RegisterEvent("joystickWarpper_unlock", joystickWarpper_unlock);
            App.game.guiMgr.RegisterEvent("joystick_Guide", joystick_Guide);
            App.game.guiMgr.RegisterEvent("joystick_GuidePress", joystick_GuidePress);
            App.game.guiMgr.RegisterEvent("joystick_Auto", joystick_Auto);
        }

        /// <summary>
        /// Every event that RegisterEvents adds is removed here by the same name. The stamp written
        /// last is paired with the elapsed-time check in Start.
        /// </summary>
        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("AttackPressUp");
            App.game.guiMgr.UnRegisterEvent("AttackPressDown");
            App.game.guiMgr.UnRegisterEvent("SkillClick");
            App.game.guiMgr.UnRegisterEvent("SkillClickDown");
            App.game.guiMgr.UnRegisterEvent("SkillClickUp");
            App.game.guiMgr.UnRegisterEvent("SkillMsg");
            App.game.guiMgr.UnRegisterEvent("Medicine_ClickTakenItem");
            App.game.guiMgr.UnRegisterEvent("joystickWarpper_unlock");
            App.game.guiMgr.UnRegisterEvent("joystick_Guide");
            App.game.guiMgr.UnRegisterEvent("joystick_GuidePress");

            App.game.guiMgr.UnRegisterEvent("joystick_Auto");
            App.game.localUserData.MedicineRecoverStamp = SysUtil.NowTicks();
        }

        public override bool Enable
        {
            get
            {
                return enable;
            }
            // Disabling the frame also drops a held attack, so a re-enabled frame does not keep
            // firing combos from an old press.
            set
            {
                if (value == false)
                {
                    pressDown = false;
                    presstime = 0f;
                }
                enable = value;
            }
        }

        /// <summary>
        /// uptime is set after the press state is cleared, so movement stays blocked for 0.3 s more
        /// before UserControl sets isLeaveAttack again.
        /// </summary>
        void AttackPressUp(string msg)
        {
            pressDown = false;
            presstime = 0f;
            uptime = 0.3f;
        }

        /// <summary>
        /// Fires one combo hit at once; any further hits while the button is held come from the
        /// presstime timer in UserControl.
        /// </summary>
        void AttackPressDown(string msg)
        {
            if (!enable)
                return;

            pressDown = true;
            PlayNormalAttack();
            isLeaveAttack = false;
            uptime = 0f;
        }


        /// <summary>
        /// Nothing is queued when there is no local player object, or while it is stiff (unless
        /// endure), fainted (unless immune), or in its own stiff state.
        /// </summary>
        private void PlayNormalAttack()
        {
            if (!enable)
                return;

            PlayerObject selfPlayerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);

            if (selfPlayerObject == null || ((selfPlayerObject.IsPlayerEndure() == false && selfPlayerObject.IsPlayerStiff()) ||
                 (!selfPlayerObject.IsImmune() && selfPlayerObject.IsFaint()) || selfPlayerObject.IsSelfPlayerStiff()))
                return;
            selfPlayerObject.skillController.AddComboSkill(true);
        }

        /// <summary>
        /// msg is the 1-based skill slot number, so slot 1 reads battleSkills[0].
        /// </summary>
        void SkillClickDown(string msg)
        {
            if (!enable)
                return;

            int index = int.Parse(msg);

            BattleSkill skill = App.game.localUserData.battleSkills[index - 1] as BattleSkill;

            PlayerObject selfPlayerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);

            if (skill.Id == -1 || // Invalid skill in joystick, must be temporary item in Battle
                selfPlayerObject == null ||
                selfPlayerObject.skillController.IsSkillLock() ||
                skill.IsCool ||
                (selfPlayerObject.IsImmune() == false && selfPlayerObject.IsFaint()))
                return;

            //          发送点击技能的事件
            if (App.game.guideMgr.isGuiding() && index == 2)
            {
                if (App.game.localUserData.Career == 4 || App.game.localUserData.Career == 1)
                {
                    App.game.guiMgr.sendEvnet("joystick_GuidePress", string.Empty);
                }
                else
                {
                    guidePressStart = true;
                }
            }

            // While stiffened, the skill may still be cast if its client SkillInfo has isForce
            // set.
            if (selfPlayerObject.IsPlayerEndure() == false && selfPlayerObject.IsPlayerStiff() || selfPlayerObject.IsSelfPlayerStiff())
            {
                int clientSkillID = selfPlayerObject.skillController.GetClientId(skill.Id);
                SSkillInfo skillInfo = SkillInfoManager.GetSKillInfo(clientSkillID);
                if (skillInfo.isForce == false)
                    return;
            }

            // 蓝量不足以释放当前技能
            if (skill.EnergyMax > 0 && skill.CurEnergy == 0)
                return;

            selfPlayerObject.skillController.AddSkill(skill.Id, true);

            //技能攻击声音播放
            s_menu_playersound_info.s_menu_playersound_info_data chanceskill = s_menu_playersound_info.GetDataById(7);
            string skillsound = string.Empty;
            switch (App.game.localUserData.Career)
            {
                case (int)Enum_Career.Houzi:
                    skillsound = chanceskill.houzi;
                    break;
                case (int)Enum_Career.Yaohu:
                    skillsound = chanceskill.yaohu;
                    break;
                case (int)Enum_Career.Yutu:
                    skillsound = chanceskill.yutu;
                    break;
                case (int)Enum_Career.Kuangniu:
                    skillsound = chanceskill.kuangniu;
                    break;
                default:
                    break;
            }
            App.game.sceneMgr.soundManager.PlaySoundbychance(skillsound, chanceskill.jilv, false);
        }

        /// <summary>
        /// msg is the same 1-based slot as in SkillClickDown. The slot is looked up before the
        /// enable check.
        /// </summary>
        void SkillClickUp(string msg)
        {
            int index = int.Parse(msg);
            BattleSkill skill = App.game.localUserData.battleSkills[index - 1] as BattleSkill;

            if (!enable)
                return;

            PlayerObject selfPlayerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            int currentStateId = selfPlayerObject.GetCurrentStateId();
            // Releasing a skill whose DurationMp is above 0 while the player is in state 3 or 4
            // ends the held skill on the server.
            if (skill.DurationMp > 0)
            {
                // 只有目前处于持续期
                if (currentStateId == 3 || currentStateId == 4)
                {
                    // 中断技能
                    MsgPlayer.SendSkillReleaseHold(true);
                }
            }

            // Letting go resets the guide hold, so a new press has to be held for the full second
            // again.
            if (App.game.guideMgr.isGuiding())
            {
                guideTag = 0f;
                guidePressStart = false;
            }
        }

        void SkillEvent(string msg)
        {
        }

        void SkillMsg(string msg)
        {
            if (!enable)
                return;
        }

        /// <summary>
        /// With a potion in stock, one is used. With none and auto-purchase on, the cooldown is
        /// reset at once. Otherwise a dialog shows the time left and the price.
        /// </summary>
        void joystick_UseMedicine(string msg)
        {
            if (App.game.localUserData.MedicineNum > 0)
            {
                MsgMedicine.SendUseMedicine();
            }
            else if (App.game.localUserData.MedicineAutoPurchase)
            {
                MsgMedicine.SendResetCooldown();
            }
            else
            {
                int resetPrice = int.Parse(SysDef.GetConfig("potion_reset_cooldown_a"));
                // The price grows by one step for each started 300 units of remaining recovery.
                // For example, MedicineRecover 450 and a config price of 10 give (1 + 1) * 10 =
                // 20.
                int pay = ((int)App.game.localUserData.MedicineRecover / 300 + 1) * resetPrice;

                ResetMedicineFrame.Register(true);
                ResetMedicine.Instance.Title1.text = App.game.multiLangMgr.GetText("medicine_recover", CommonTools.FormatTime((int)App.game.localUserData.MedicineRecover));
                ResetMedicine.Instance.Title2.text = pay.ToString();
                ResetMedicine.Instance.Check.checkIcon.enabled = App.game.localUserData.MedicineAutoPurchase;
            }
        }

        void joystickWarpper_unlock(string msg)
        {
        }

        void joystick_Guide(string msg)
        {
            joystickWarpper.Instance.DisplayGuide(false);
        }

        void joystick_GuidePress(string msg)
        {
        }

        /// <summary>
        /// Toggles from the live RunAutoAttack value rather than from isAutoAttack, because
        /// AutoAttackMove can change RunAutoAttack on its own while the stick is in use.
        /// </summary>
        void joystick_Auto(string msg)
        {
            AutoAttack(!App.game.simulationMgr.RunAutoAttack);
        }

        /// <summary>
        /// Buttons are numbered from 1. A slot whose skill Id is -1 gets an empty texture.
        /// </summary>
        public void ReadSkillIcon()
        {
            BattleSkill skill = null;
            for (int i = 0; i < LocalUserData.S_MaxBattleSkill; i++)
            {
                skill = App.game.localUserData.battleSkills[i] as BattleSkill;

                if (skill.Id == -1)
                {
                    SetSkillIcon(i + 1, string.Empty);
                }
                else
                {
                    SetSkillIcon(i + 1, skill.ShowIcon);
                }
            }
        }

        /// <summary>
        /// skillid is the 1-based button number used by ReadSkillIcon, not a skill Id.
        /// </summary>
        public void SetSkillIcon(int skillid, string tex)
        {
            _joystickWarpper.SetSkillTexture(skillid, tex);
        }

        public override void Start()
        {
            base.Start();

            Instance = this;

            effectlevel = int.Parse(SysDef.GetConfig("skill_effect_level"));

            _joystickWarpper = Root.GetComponent<joystickWarpper>();

            ReadSkillIcon();

            List<s_skill_open_info.s_skill_open_info_data> list = s_skill_open_info.GetDataByQuery(new[] { "career" }, new[] { "==" }, new[] { App.game.localUserData.Career.ToString() });

            // Each row of the career's skill-open table labels button i + 1 with its unlock level,
            // so the rows are taken to be in button order.
            for (int i = 0, count = list.Count; i < count; i++)
            {
                joystickWarpper.Instance.SetSkillUnlockLevel(i + 1, App.game.multiLangMgr.GetText("level", list[i].skillLevel1.ToString()));
            }

            // Before any guide step is done, both the attack and the skill controls on the wrapper
            // are switched off.
            if (App.game.guideMgr.ComplatedGuide.Count == 0)
            {
                joystickWarpper.Instance.controlisAttack = false;
                joystickWarpper.Instance.controlisSkill = false;
            }

            medicineRecoverTime = int.Parse(SysDef.GetConfig("potion_cooldown"));
            // Time passed since UnRegisteEvents stamped MedicineRecoverStamp, taken in the same
            // units as MedicineRecover.
            int timeOffset = (int)(SysUtil.NowTicks() - App.game.localUserData.MedicineRecoverStamp);

            App.game.localUserData.MedicineRecoverStamp = SysUtil.NowTicks();
            if (App.game.localUserData.MedicineRecover > 0)
            {
                // over is the time left after the running recovery finished. For example, with
                // cooldown 300, Recover 100 and elapsed 50, over is -50 and Recover drops to 50.
                // With elapsed 700, over is 600: Num gains 1 + 2 = 3 and Recover becomes 300 - 0 =
                // 300.
                var over = timeOffset - App.game.localUserData.MedicineRecover;
                if (over < 0)
                {
                    App.game.localUserData.MedicineRecover -= timeOffset;
                }
                else
                {
                    App.game.localUserData.MedicineNum += 1 + (int)(over / medicineRecoverTime);
                    App.game.localUserData.MedicineRecover = medicineRecoverTime - over % medicineRecoverTime;
                }
            }

            // Stock is capped at two, and a full stock stops the recovery timer.
            if (App.game.localUserData.MedicineNum >= 2)
            {
                App.game.localUserData.MedicineNum = 2;
                App.game.localUserData.MedicineRecover = 0;
            }

            // Three display states: full (2) hides the timer, empty (<1) shows the empty icon and
            // backdrop, and one potion shows the full icon while the timer runs. The +1 makes the
            // countdown round up, so 0.4 s left shows as 1.
            if (App.game.localUserData.MedicineNum >= 2)
            {
                joystickWarpper.Instance.item.Bg.gameObject.SetActive(false);
                joystickWarpper.Instance.item.Icon.spriteName = "iteams_blood_full";
                joystickWarpper.Instance.item.Num = App.game.localUserData.MedicineNum;
                joystickWarpper.Instance.Medicine_Time.text = string.Empty;
            }
            else if (App.game.localUserData.MedicineNum < 1)
            {
                joystickWarpper.Instance.item.Bg.gameObject.SetActive(true);
                joystickWarpper.Instance.item.Icon.spriteName = "iteams_blood_empty";
                joystickWarpper.Instance.Medicine_Time.text = CommonTools.FormatTime((int)(App.game.localUserData.MedicineRecover) + 1);
            }
            else
            {
                joystickWarpper.Instance.item.Bg.gameObject.SetActive(false);
                joystickWarpper.Instance.item.Icon.spriteName = "iteams_blood_full";
                joystickWarpper.Instance.Medicine_Time.text = CommonTools.FormatTime((int)(App.game.localUserData.MedicineRecover) + 1);
            }

            joystickWarpper.Instance.item.Num = App.game.localUserData.MedicineNum;


            // Scale zero hides the Potion transform without deactivating it.
            joystickWarpper.Instance.Potion.localScale = Vector3.zero;

            //------------------------------------AutoButton---------------------------
            AutoAttack(isAutoAttack);
            // The auto button is hidden when the battle scene's pets row has auto_zhandou equal to
            // 3.
            if (null != joystickWarpper.Instance && joystickWarpper.Instance.AutoTrans.activeSelf)
            {
                s_multi_pets_info.s_multi_pets_info_data data = s_multi_pets_info.GetDataById(App.game.sceneMgr.State.BattleSceneID);
                if (null != data)
                {
                    joystickWarpper.Instance.AutoTrans.SetActive((data.auto_zhandou != 3));
                }
            }

            // In PvE, map 1 never shows the auto button, and single-player maps recorded with no
            // stars also hide it.
            if (App.game.sceneMgr.State is PveSceneState)
            {
                var state = (App.game.sceneMgr.State as PveSceneState);
                if (state.MapID == 1)
                {
                    joystickWarpper.Instance.AutoTrans.SetActive(false);
                }
                else
                {
                    int guideMapId = int.Parse(SysDef.GetConfig("guide_autofight_mapid"));
                    if (state.isSingle && App.game.localUserData.SinglePveData.GetMapInfo(state.MapID) != null && App.game.localUserData.SinglePveData.GetMapInfo(state.MapID).stars <= 0)
                    {
                        joystickWarpper.Instance.AutoTrans.SetActive(false);
                    }
                }
            }

            //-----------------------集魂按钮----------
            joystickWarpper.Instance.DisplayBtn(App.game.localUserData.mHunjiId > 0);
        }

        public override void Update()
        {
            base.Update();

            // Input runs first, before the guide and medicine timers are advanced.
            UserControl();

            if (App.game.guideMgr.isGuiding() && guidePressStart)
            {
                guideTag += Time.deltaTime;
                if (guideTag >= 1)
                {
                    App.game.guiMgr.sendEvnet("joystick_GuidePress", string.Empty);
                }
            }

            // When Recover crosses zero, one potion is added. Reaching one potion restarts the
            // timer for the next. Reaching two leaves Recover at or below zero, so the timer
            // stops.
            if (App.game.localUserData.MedicineRecover > 0)
            {
                App.game.localUserData.MedicineRecover -= Time.deltaTime;
                joystickWarpper.Instance.Medicine_Time.text = CommonTools.FormatTime((int)(App.game.localUserData.MedicineRecover) + 1);

                if (App.game.localUserData.MedicineRecover <= 0)
                {
                    App.game.localUserData.MedicineNum++;

                    if (App.game.localUserData.MedicineNum == 1)
                    {
                        joystickWarpper.Instance.item.Icon.spriteName = "iteams_blood_full";
                        joystickWarpper.Instance.item.Bg.gameObject.SetActive(false);
                        joystickWarpper.Instance.item.Num = App.game.localUserData.MedicineNum;
                        App.game.localUserData.MedicineRecover = medicineRecoverTime;
                    }
                    else if (App.game.localUserData.MedicineNum == 2)
                    {
                        joystickWarpper.Instance.item.Icon.spriteName = "iteams_blood_full";
                        joystickWarpper.Instance.item.Bg.gameObject.SetActive(false);
                        joystickWarpper.Instance.item.Num = App.game.localUserData.MedicineNum;
                        joystickWarpper.Instance.Medicine_Time.text = string.Empty;
                    }
                }
            }

            // SetSkillEffect takes the 0-based list index, unlike the 1-based number passed to
            // SetSkillIcon.
            if (App.game.localUserData.Level <= effectlevel)
            {
                for (int i = 0; i < App.game.localUserData.battleSkills.Count; i++)
                {
                    BattleSkill skill = App.game.localUserData.battleSkills[i] as BattleSkill;

                    if (skill.Id != -1)
                    {
                        joystickWarpper.Instance.SetSkillEffect(i, skill.IsCool);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the stick offset into a unit direction on the XZ plane. maxX and maxY rescale the
        /// offset to length 40, and rad is its angle in [0, 2π). That angle is rotated by 45° (or
        /// -5° in PvP and tournament scenes) and the result divided by 40. For example, pos (1, 0)
        /// gives rad 0 and, outside PvP, (0.707, 0, 0.707).
        /// </summary>
        public static Vector3 GetPlayerDir()
        {
            Vector2 pos = -UIJoystick.outputPosition;
            if (pos.x != 0f || pos.y != 0f)
            {
                // 计算角度
                double maxX = Math.Sqrt((40 * 40 * pos.x * pos.x) / (pos.x * pos.x + pos.y * pos.y));
                double maxY = Math.Sqrt(40 * 40 - maxX * maxX);

                if (pos.x < 0)
                {
                    maxX *= -1;
                }

                if (pos.y < 0)
                {
                    maxY *= -1;
                }

                double rad;

                // Atan only returns values in (-π/2, π/2), so each branch adds the offset that
                // puts the angle in the right quadrant. When maxX is 0, the division gives
                // ±infinity, and Atan of that is ±π/2.
                if (maxX >= 0 && maxY >= 0)
                {
                    rad = Math.Atan(maxY / maxX);
                }
                else if (maxX >= 0 && maxY <= 0)
                {
                    rad = Math.Atan(maxY / maxX) + Math.PI * 2;
                }
                else
                {
                    rad = Math.Atan(maxY / maxX) + Math.PI;
                }
                double hypotenuse = Math.Sqrt(maxX * maxX + maxY * maxY);

                float scaleAngle = App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState ? -5 : 45;

                maxX = hypotenuse * Math.Cos(rad + Math.PI * scaleAngle / 180);
                maxY = hypotenuse * Math.Sin(rad + Math.PI * scaleAngle / 180);

                var dir = new Vector3((float)maxX, 0, (float)maxY);

                dir = dir / 40;
                return dir;
            }

            return Vector3.zero;
        }

        /// <summary>
        /// This method is called from Update once per frame. Each early return skips both movement
        /// and the position send for that frame.
        /// </summary>
        void UserControl()
        {
            if (App.game.sceneMgr.sceneCamera.CameraState == SceneCamera.State.Dead)
                return;

            if (!enable)
                return;

            timetotal += Time.deltaTime;

            PlayerObject selfPlayerObject = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);

            // The release delay counts down only after the button has gone up, because
            // AttackPressDown sets uptime back to 0.
            if (!isLeaveAttack && uptime != 0)
            {
                uptime -= Time.deltaTime;
                if (uptime <= 0)
                {
                    isLeaveAttack = true;
                    issend = true;
                    timetotal = timetotalB;
                }
            }

            if (selfPlayerObject == null || ((selfPlayerObject.IsPlayerEndure() == false && selfPlayerObject.IsPlayerStiff()) ||
                 (selfPlayerObject.IsImmune() == false && selfPlayerObject.IsFaint()) || selfPlayerObject.IsSelfPlayerStiff()))
                return;


            // While a skill that drains MP over time is running, both the stick and the held
            // attack are ignored.
            int currentskill = selfPlayerObject.skillController.GetCurrentSkillServerId();
            if (currentskill != 0)
            {
                s_role_skill_data_info.s_role_skill_data_info_data skill = s_role_skill_data_info.GetDataById(currentskill);
                if (skill.durationMP > 0)
                    return;
            }
            if (pressDown)
            {
                presstime += Time.deltaTime;

                if (presstime >= presstimeB)
                {
                    presstime = 0;
                    selfPlayerObject.skillController.AddComboSkill(true);
                }
            }

            Vector2 pos = -UIJoystick.outputPosition;
            float time = 40;

            // State 2 marks the player as moving, so its position is sent. Any other state clears
            // the send flag unless the stick moves this frame.
            if (selfPlayerObject.GetCurrentStateId() == 2)
            {
                issend = true;
            }
            else
            {
                issend = false;
                CurrentRotation = Vector2.zero;
            }

            // During attack states 3 and 4, the stick cannot move the player until the attack
            // button has been released for the uptime delay.
            if ((selfPlayerObject.GetCurrentStateId() == 4 || selfPlayerObject.GetCurrentStateId() == 3))
            {
                if (!isLeaveAttack)
                    return;
            }
            if (pos.x != 0f || pos.y != 0f)
            {
                // 计算角度
                double maxX = Math.Sqrt((time * time * pos.x * pos.x) / (pos.x * pos.x + pos.y * pos.y));
                double maxY = Math.Sqrt(time * time - maxX * maxX);

                if (pos.x < 0)
                {
                    maxX *= -1;
                }

                if (pos.y < 0)
                {
                    maxY *= -1;
                }

                double rad;

                if (maxX >= 0 && maxY >= 0)
                {
                    rad = Math.Atan(maxY / maxX);
                }
                else if (maxX >= 0 && maxY <= 0)
                {
                    rad = Math.Atan(maxY / maxX) + Math.PI * 2;
                }
                else
                {
                    rad = Math.Atan(maxY / maxX) + Math.PI;
                }
                double hypotenuse = Math.Sqrt(maxX * maxX + maxY * maxY);

                float scaleAngle = App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState ? -5 : 45;

                maxX = hypotenuse * Math.Cos(rad + Math.PI * scaleAngle / 180);
                maxY = hypotenuse * Math.Sin(rad + Math.PI * scaleAngle / 180);

                var dir = new Vector3((float)maxX, 0, (float)maxY);

                dir = dir / time;

                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.HideNavigete();
                }
                // Moving by hand pauses auto-attack and releasing the stick resumes it, unless
                // isAutoAttackLock is set. isAutoAttack itself is left unchanged.
                ActorAction.Move(App.game.localUserData.UserID, dir);
                issend = true;
                if (isAutoAttack)
                    AutoAttackMove(false);
            }
            else
            {
                // Releasing the stick while moving stops the player at its current position and
                // rotation.
                if (selfPlayerObject.GetCurrentStateId() == 2)
                {
                    issend = false;
                    // 摇杆回正
                    ActorAction.StopMove(App.game.localUserData.UserID, selfPlayerObject.Position, selfPlayerObject.Rotation);
                }
                if (isAutoAttack)
                    AutoAttackMove(true);
            }

            // The position goes to the server at most once every 0.1 s, and only while moving or
            // just after a stop.
            if (issend && timetotal >= timetotalB)
            {
                timetotal = 0;
                LastSendRotation = selfPlayerObject.Position;
                MsgPlayer.SendPlayerMove(App.game.localUserData.UserID, selfPlayerObject.Position);
            }
            PrintPointLogic.Instance.MoveJoystick();
        }

        /// <summary>
        /// Changes only the running auto-attack flag. The user's choice in isAutoAttack stays as it
        /// was.
        /// </summary>
        void AutoAttackMove(bool isAuto)
        {
            if (!isAutoAttackLock)
            {
                App.game.simulationMgr.RunAutoAttack = isAuto;
            }
        }

        public static bool isAutoAttackLock = false;

        public static bool isAutoAttack = false;
        /// <summary>
        /// Sets both the stored choice and the running flag, then switches the button label and its
        /// selected marker to match.
        /// </summary>
        public void AutoAttack(bool isAuto)
        {
            isAutoAttack = isAuto;
            App.game.simulationMgr.RunAutoAttack = isAuto;
            if (App.game.simulationMgr.RunAutoAttack)
            {
                joystickWarpper.Instance.AUtoLabel.text = App.game.multiLangMgr.GetText("cancel");//"取消";
                joystickWarpper.Instance.AutoSelect.gameObject.SetActive(true);
                joystickWarpper.Instance.setAlpha();
            }
            else
            {
                joystickWarpper.Instance.AUtoLabel.text =  App.game.multiLangMgr.GetText(700446);//"自动
                joystickWarpper.Instance.AutoSelect.gameObject.SetActive(false);
            }
        }
    }
}
