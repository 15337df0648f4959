/*
 * Shows a timed countdown before a battle starts and then hands control back to the battle UI.
 * Register adds and shows the "CountDown" frame, and RegisterEvents points the CountDown
 * component's finish, finish-sound and tick-sound callbacks at this frame. That wiring has to be
 * in place before SetCount starts playing, or the countdown will end without anyone reacting. When
 * the countdown ends, HideCount removes the frame, brings up the joystick with each skill's
 * cooldown and energy state, resumes the battle timer and multi-fight UI, and unpauses every
 * player's AI.
 */
using System;
using UnityEngine;

namespace Seed
{
    internal class CountDownFrame : GUIFrame
    {
        /// <summary>
        /// Set while the frame is registered and cleared in UnRegisteEvents, so callers can test it
        /// for null to see whether a countdown is showing.
        /// </summary>
        public static CountDownFrame Instance = null;

		public static void Register(bool isopen = false)
		{
			App.game.guiMgr.RegisterFrame<CountDownFrame>("CountDown");
			App.game.guiMgr.ShowFrame("CountDown");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("CountDown");
		}

		public override void RegisterEvents()
		{
			Instance = this;
            CountDown.Instance.finishEventCallBack = new CountDown.FinishEvent(HideCount);
            CountDown.Instance.finishSoundEventCallBack = new CountDown.FinishSoundEvent(finishSound);
            CountDown.Instance.soundEventCallBack = new CountDown.SoundEvent(Sound);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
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
        /// Counts down from num a second a number, then shows str.
        /// </summary>
        public void SetCount(int num, string str = "")
        {
            // The third argument is the step length in seconds, so each number stays on screen for
            // one second.
            CountDown.Instance.Play(num, str, 1f);
        }

        public void HideCount()
        {
            // This guard makes a second finish callback harmless, because after the first one the
            // frame is already unregistered and the whole block is skipped.
            if (App.game.guiMgr.getFrame("CountDown") != null)
            {
                App.game.guiMgr.CloseFrame("CountDown");
                UnRegister();

                // The joystick frame has to be registered and shown before the loop, because the
                // loop reads JoyStickFrame.Instance and joystickWarpper.Instance and skips its
                // updates while they are null.
                App.game.guiMgr.RegisterFrame<JoyStickFrame>("joystick");
                App.game.guiMgr.ShowFrame("joystick");
                //显示技能冷却时间
                int index;
                BattleSkill _skill = null;
                for (index = 0; index < LocalUserData.S_MaxBattleSkill; index++)
                {
                    _skill = App.game.localUserData.battleSkills[index] as BattleSkill;
                    if (_skill.IsCool == true)
                    {
                        if (JoyStickFrame.Instance != null)
                            JoyStickFrame.Instance.SetSkillIcon(index + 1, _skill.ShowIcon + "_cool");
                        if (_skill.EnergyMax == 0 && joystickWarpper.Instance != null)
                            joystickWarpper.Instance.SetSkillCoolTime(index, _skill.CoolTime);
                    }
                    if (joystickWarpper.Instance != null) joystickWarpper.Instance.SetEnergyNum(index, (int)_skill.CurEnergy);
                    if (_skill.EnergyMax > 0 && joystickWarpper.Instance != null)
                    {
                        // This is the time left until the next energy point. For example,
                        // CurEnergy 1.4 with EnergyInterval 5000 gives (2 − 1.4) × 5000 / 1000 = 3
                        // seconds.
                        float time = (((float)Math.Ceiling(_skill.CurEnergy)) - _skill.CurEnergy) * _skill.EnergyInterval / 1000;
                        // A whole energy count makes the fraction 0. If the skill is below its
                        // maximum, a full interval is shown instead (5000 → 5 seconds), and
                        // dividing by 1000f keeps the result fractional.
                        if (time == 0 && _skill.CurEnergy != _skill.EnergyMax) time = _skill.EnergyInterval / 1000f;
                        if (joystickWarpper.Instance != null) joystickWarpper.Instance.SetSkillCoolTime(index, time);
                    }
                }



                //是否显示战斗时间
                if (BattleTimeFrame.Instance != null)
                {
                    BattleTime.Instance.Pause = false;
                    App.game.guiMgr.ShowFrame("BattleTime");
                }
                if (MultiFightUIFrame.Instance != null)
                {
                    MultiFightUIFrame.Instance.pause = false;
                    MultiFightUI.Instance.start = true;
                }
                // If a multi-fight finish screen is already open, the joystick that was just shown
                // is closed and unregistered again.
                if (MultiFightFinishFrame.Instance != null)
                {
                    App.game.guiMgr.CloseFrame("joystick");
                    App.game.guiMgr.UnRegisterFrame("joystick");
                }

                foreach (PlayerObject player in ObjectContainer.playerObjects.Values)
                {
                    if (player.aiMgr != null)
                    {
                        player.aiMgr.Pause(false);
                    }
                }
            }
        }

        public void Sound()
        {
            App.game.guiMgr.PlayMenuSound("CountDown");
        }

        public void finishSound()
        {
            App.game.guiMgr.PlayMenuSound("CountDownFinish");
        }

	}
}
