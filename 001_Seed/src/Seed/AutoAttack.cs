/*
 * Drives the local player's automatic combat as a three-state machine polled from Update: NULL
 * waits, GO keeps asking the guide UI to walk toward its target, and ATTACK picks the nearest
 * valid enemy, walks into range and presses attack and skill inputs. Every transition goes through
 * ChangeState, which runs the old state's Leave hook before the new state's Init hook. Each state
 * reuses the shared optionIndex and optionTime fields as its sub-phase and timer. Navigation ends
 * through FinishNavigationPosition, which re-arms the attack sub-phase, and State_Public runs
 * after each state update and can override the state chosen there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{


    internal class AutoAttack
    {
        /// <summary>
        /// Returns the radius of the target's CharacterController so the stop distance is measured
        /// to its edge rather than its centre; a null object, or one without a controller, counts
        /// as radius 0.
        /// </summary>
        private float GetCharacterRadius(PlayerObject playerobject)
        {
            if (playerobject != null && playerobject.model.baseModel.GetComponent<CharacterController>() != null)
            {
                return playerobject.model.baseModel.GetComponent<CharacterController>().radius;
            }
            return 0f;
        }

        /// <summary>
        /// Only ChangeState writes this; it starts as State_NULL, the enum's default value.
        /// </summary>
        private AutoAttack.AutoStateID State;

        /// <summary>
        /// Looked up when Enable turns on; Update switches Enable off if it is null.
        /// </summary>
        private PlayerObject player;

        /// <summary>
        /// Reach that is added to the target's radius to get the stop distance for navigation.
        /// </summary>
        private float attackRange;

        /// <summary>
        /// Sub-phase inside the current state: GO uses only 0, while ATTACK uses 1 to search and
        /// act and 2 to wait while walking.
        /// </summary>
        private int optionIndex;

        /// <summary>
        /// Seconds counted toward the current sub-phase's next action; the Init hooks preset it so
        /// the first tick can fire at once.
        /// </summary>
        private float optionTime;

        /// <summary>
        /// Lets the first GO tick send the go event without waiting out the 2-second interval.
        /// </summary>
        private bool press;

        private enum AutoStateID
        {
            State_NULL,
            State_GO,
            State_ATTACK
        }

        /// <summary>
        /// Turning on succeeds only if the local player object is found; otherwise enable stays
        /// false and nothing else changes. Career 1 or 4 gets a reach of 2, and every other career
        /// gets 6. The machine then starts in GO. Turning off moves to NULL, which runs the current
        /// state's Leave hook. Setting the current value again does nothing.
        /// </summary>
        public bool Enable
        {
            get
            {
                return this.enable;
            }
            set
            {
                if (this.enable != value)
                {
                    if (value)
                    {
                        this.player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                        if (this.player != null)
                        {
                            this.enable = value;
                            if (this.player.actorData.Career == 1 || this.player.actorData.Career == 4)
                            {
                                this.attackRange = 2f;
                            }
                            else
                            {
                                this.attackRange = 6f;
                            }
                            this.ChangeState(AutoAttack.AutoStateID.State_GO);
                        }
                    }
                    else
                    {
                        this.enable = value;
                        this.ChangeState(AutoAttack.AutoStateID.State_NULL);
                    }
                }
            }
        }

        public void Update()
        {
            // If the player is gone, this switches enable off first, so the && below
            // short-circuits before player is dereferenced.
            if (this.player == null)
            {
                this.Enable = false;
            }
            // While the player's HP is 0 or below, the machine is frozen and keeps its state and
            // timers until HP is positive again.
            if (this.enable && this.player.actorData.HP > 0)
            {
                switch (this.State)
                {
                    case AutoAttack.AutoStateID.State_GO:
                        this.State_GO_Update();
                        break;
                    case AutoAttack.AutoStateID.State_ATTACK:
                        this.State_Attack_Update();
                        break;
                }
                // Runs after the state update, so any switch it makes is handled by the next
                // frame's state update.
                this.State_Public();
            }
        }

        private bool SkillCanBeUsed(int skillId)
        {
            return true;
        }

        /// <summary>
        /// Auto skills are allowed only when the current battle scene has a row in
        /// s_multi_pets_info and that row's auto_zhandou is 1; with no row, only plain attacks are
        /// pressed.
        /// </summary>
        private bool CanAutoUseSkill()
        {
            s_multi_pets_info.s_multi_pets_info_data dataById = s_multi_pets_info.GetDataById(App.game.sceneMgr.State.BattleSceneID);
            return dataById != null && dataById.auto_zhandou == 1;
        }

        /// <summary>
        /// Leave runs on the old state before Init runs on the new one. For GO to ATTACK, GO's
        /// no-op Leave runs, then Attack_Init sets optionIndex 1 and optionTime 1, and only then is
        /// State updated. Changing to the same state still runs its Leave and Init, which resets
        /// its timers. State_NULL has no hooks.
        /// </summary>
        private void ChangeState(AutoAttack.AutoStateID state)
        {
            switch (this.State)
            {
                case AutoAttack.AutoStateID.State_GO:
                    this.State_GO_Leave();
                    break;
                case AutoAttack.AutoStateID.State_ATTACK:
                    this.State_Attack_Leave();
                    break;
            }
            switch (state)
            {
                case AutoAttack.AutoStateID.State_GO:
                    this.State_GO_Init();
                    break;
                case AutoAttack.AutoStateID.State_ATTACK:
                    this.State_Attack_Init();
                    break;
            }
            this.State = state;
        }

        private bool CheckState()
        {
            // GO ticks are skipped while the player's state id is 4 or 5.
            return this.player.GetCurrentStateId() != 4 && this.player.GetCurrentStateId() != 5;
        }

        private bool CheckStateAttack()
        {
            // ATTACK ticks are skipped while the skill controller reports a skill lock, so no new
            // targeting or input is sent then.
            return !this.player.skillController.IsSkillLock();
        }

        /// <summary>
        /// Any live enemy anywhere in the container triggers ATTACK, with no distance check.
        /// In NULL, a guide target sends the player back to GO. With both present ATTACK is kept
        /// until it falls back to NULL.
        /// </summary>
        private void State_Public()
        {
            if (this.State != AutoAttack.AutoStateID.State_ATTACK)
            {
                using (Dictionary<long, PlayerObject>.ValueCollection.Enumerator enumerator = ObjectContainer.playerObjects.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PlayerObject playerObject = enumerator.Current;
                        if (playerObject.actorData.serverId > 0L && playerObject.actorData.HP > 0 && playerObject.actorData.Group != this.player.actorData.Group)
                        {
                            this.ChangeState(AutoAttack.AutoStateID.State_ATTACK);
                            return;
                        }
                    }
                }
            }
            if (this.State == AutoAttack.AutoStateID.State_NULL)
            {
                if (ActorBloodFrame.Instance != null && ActorBloodFrame.Instance.GetGuideTarget() != null)
                {
                    this.ChangeState(AutoAttack.AutoStateID.State_GO);
                }
            }
        }

        private void State_GO_Init()
        {
            this.optionTime = 0f;
            this.optionIndex = 0;
            this.press = true;
        }

        private void State_GO_Leave()
        {
        }

        private void State_GO_Update()
        {
            if (!this.CheckState())
            {
                return;
            }
            // GO always has optionIndex 0, set by its Init. The timer resets each time it fires.
            // If there is no guide target, press stays set, so the event is retried every tick
            // until a target appears; after that it repeats every 2 seconds.
            if (this.optionIndex == 0)
            {
                this.optionTime += Time.deltaTime;
                if (this.press || this.optionTime >= 2f)
                {
                    this.optionTime = 0f;
                    if (ActorBloodFrame.Instance != null && ActorBloodFrame.Instance.GetGuideTarget() != null)
                    {
                        this.press = false;
                        App.game.guiMgr.sendEvnet("ActorBlood_Go", string.Empty);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// optionTime starts at 1, which is above the 0.3-second threshold, so the first phase-1
        /// tick searches and acts at once.
        /// </summary>
        private void State_Attack_Init()
        {
            this.optionTime = 1f;
            this.optionIndex = 1;
        }

        private void State_Attack_Leave()
        {
            // Releases the attack input, so leaving ATTACK never leaves the attack button held.
            App.game.guiMgr.sendEvnet("AttackPressUp", string.Empty);
        }

        private void State_Attack_Update()
        {
            if (!this.CheckStateAttack())
            {
                return;
            }
            // In an ExceedLimitSceneState scene, the only enemy that counts as a target is the one
            // whose serverId equals the scene's bossId.
            bool flag = App.game.sceneMgr.State is ExceedLimitSceneState;
            // Phase 0 steers toward the nearest valid enemy every 0.5 seconds without checking
            // range.
            if (this.optionIndex == 0)
            {
                this.optionTime += Time.deltaTime;
                if (this.optionTime >= 0.5f)
                {
                    this.optionTime = 0f;
                    PlayerObject playerObject = null;
                    double num = 0.0;
                    using (Dictionary<long, PlayerObject>.ValueCollection.Enumerator enumerator = ObjectContainer.playerObjects.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            PlayerObject playerObject2 = enumerator.Current;
                            // A valid target has a positive serverId, positive HP, a Group
                            // different from the player's and an npcType other than 8, and it
                            // passes the boss filter. The first match sets the baseline, and later
                            // matches replace it only when strictly nearer, so ties keep the
                            // earlier one in dictionary order.
                            if (playerObject2.actorData.serverId > 0L && playerObject2.actorData.HP > 0 && playerObject2.actorData.Group != this.player.actorData.Group && playerObject2.actorData.npcType != 8 && (!flag || playerObject2.actorData.serverId == ((ExceedLimitSceneState)App.game.sceneMgr.State).bossId))
                            {
                                if (playerObject == null)
                                {
                                    playerObject = playerObject2;
                                    num = CommonTools.DistanceOfTwoObject(playerObject2.model.baseModel, this.player.model.baseModel, false);
                                }
                                else
                                {
                                    double num2 = CommonTools.DistanceOfTwoObject(playerObject2.model.baseModel, this.player.model.baseModel, false);
                                    if (num2 < num)
                                    {
                                        playerObject = playerObject2;
                                        num = num2;
                                    }
                                }
                            }
                        }
                    }
                    if (playerObject != null && !this.player.IsFaint())
                    {
                        // FinishNavigationPosition is the completion callback, so reaching the
                        // target returns ATTACK to phase 1.
                        GameAction gameAction = new GameNavigationAction(new GameAction.ActionFinishHandler(this.FinishNavigationPosition));
                        this.player.actorData.moveDir = playerObject.Position;
                        this.player.actorData.attackDistance = this.attackRange + this.GetCharacterRadius(playerObject);
                        this.player.SetGameAction(gameAction);
                    }
                }
            }
            else if (this.optionIndex == 1)
            {
                this.optionTime += Time.deltaTime;
                if (this.optionTime >= 0.3f)
                {
                    this.optionTime = 0f;
                    PlayerObject playerObject3 = null;
                    double num3 = 0.0;
                    using (Dictionary<long, PlayerObject>.ValueCollection.Enumerator enumerator2 = ObjectContainer.playerObjects.Values.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            PlayerObject playerObject4 = enumerator2.Current;
                            if (playerObject4.actorData.serverId > 0L && playerObject4.actorData.HP > 0 && playerObject4.actorData.Group != this.player.actorData.Group && playerObject4.actorData.npcType != 8 && (!flag || playerObject4.actorData.serverId == ((ExceedLimitSceneState)App.game.sceneMgr.State).bossId))
                            {
                                if (playerObject3 == null)
                                {
                                    playerObject3 = playerObject4;
                                    num3 = CommonTools.DistanceOfTwoObject(playerObject4.model.baseModel, this.player.model.baseModel, false);
                                }
                                else
                                {
                                    double num4 = CommonTools.DistanceOfTwoObject(playerObject4.model.baseModel, this.player.model.baseModel, false);
                                    if (num4 < num3)
                                    {
                                        playerObject3 = playerObject4;
                                        num3 = num4;
                                    }
                                }
                            }
                        }
                    }
                    if (playerObject3 != null && !this.player.IsFaint())
                    {
                        // The distance goes through Math.Sqrt before it is compared with the
                        // attackDistance currently stored on the player, so it is used as a
                        // squared distance; ordering by the squared value picks the same nearest
                        // target. Example: a reach of 2 against a radius-0.5 target stores 2.5, so
                        // a value of 9 (3 units) starts walking.
                        if (Math.Sqrt(num3) > this.player.actorData.attackDistance)
                        {
                            this.player.actorData.moveDir = playerObject3.Position;
                            this.player.actorData.attackDistance = this.attackRange + this.GetCharacterRadius(playerObject3);
                            GameAction gameAction2 = new GameNavigationAction(new GameAction.ActionFinishHandler(this.FinishNavigationPosition));
                            this.player.SetGameAction(gameAction2);
                            // Phase 2 waits for the walk to finish. The attack button is released
                            // so the player is not attacking while moving.
                            this.optionIndex = 2;
                            this.optionTime = 0f;
                            App.game.guiMgr.sendEvnet("AttackPressUp", string.Empty);
                        }
                        else
                        {
                            if (this.CanAutoUseSkill())
                            {
                                // Collects the 1-based slot numbers of skills whose id is not -1,
                                // that are off cooldown and that cost no more MP than the player
                                // has. One slot is then clicked at random. Example: if slots 0 and
                                // 2 qualify, the list is [1, 3] and the event carries "1" or "3".
                                List<int> list = new List<int>();
                                int i = 0;
                                int count = App.game.localUserData.battleSkills.Count;
                                while (i < count)
                                {
                                    BattleSkill battleSkill = App.game.localUserData.battleSkills[i] as BattleSkill;
                                    if (this.SkillCanBeUsed(battleSkill.Id) && battleSkill.Id != -1 && !battleSkill.IsCool && battleSkill.CostMp <= this.player.actorData.MP)
                                    {
                                        list.Add(i + 1);
                                    }
                                    i++;
                                }
                                if (list.Count > 0)
                                {
                                    int index = UnityEngine.Random.Range(0, list.Count);
                                    App.game.guiMgr.sendEvnet("SkillClickDown", list[index].ToString());
                                }
                            }
                            // The basic attack is pressed on every in-range tick, whether or not a
                            // skill was clicked.
                            App.game.guiMgr.sendEvnet("AttackPressDown", string.Empty);
                        }
                    }
                    else
                    {
                        // Reached when there is no valid target or the player is fainted; in NULL,
                        // State_Public can send the machine to ATTACK or GO again.
                        this.ChangeState(AutoAttack.AutoStateID.State_NULL);
                    }
                }
            }
            else if (this.optionIndex == 2 && this.player.GetCurrentStateId() != 10 && this.player.GetCurrentStateId() != 3 && this.player.GetCurrentStateId() != 4 && this.player.GetCurrentStateId() != 5)
            {
                this.optionIndex = 1;
                this.optionTime = 1f;
            }
        }

        /// <summary>
        /// Its arguments are ignored. Outside ATTACK it does nothing, so a walk that finishes after
        /// a state change cannot re-arm the attack phases.
        /// </summary>
        public void FinishNavigationPosition(long netId, string tag)
        {
            if (this.State == AutoAttack.AutoStateID.State_ATTACK)
            {
                this.optionIndex = 1;
                this.optionTime = 1f;
            }
        }

        public void Start()
        {
        }

        private const float ClickGORate = 2f;

        private bool enable;
    }
}
