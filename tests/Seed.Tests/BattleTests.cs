using System.Collections.Generic;
using Xunit;

namespace Seed.Tests
{
    public class BattleTests
    {
        const long MonsterId = 7;
        const long UserId = 1;

        // A monster of npc 100 (HP 1000, the given armor, no dodge) made by ObjectFact, as a stage spawns it.
        static PlayerObject Monster(TestGame game, int armor)
        {
            s_npc_info.getInstance().dataMap.Clear();
            s_effect_info.getInstance().dataMap.Clear();
            s_role_skill_data_info.getInstance().dataMap.Clear();
            game.Sql("static.db", "INSERT INTO s_npc_info (id, model, shadowId, hp, armor) VALUES (100, 'Monster', 1, 1000, " + armor + ");"
                + "INSERT INTO s_effect_info (id, resName, sizeX) VALUES (1, 'Shadow', 1);"
                + "INSERT INTO s_role_skill_data_info (id, basicRatio, theurgyPower, hostility) VALUES (10, 1.5, 50, 1)");
            game.Prefab("Monster");
            game.Prefab("Shadow");
            App.game.resMgr.ReadBundleIdx();
            StateRelation.BuildStateRelation();
            PlayerObject monster = ObjectFact.CreateMonsters(MonsterId, 100);
            monster.actorData.HP = monster.actorData.HPMAX = 1000;
            return monster;
        }

        // Under StateRelation a new state replaces the active one; death disables movement, and a dead
        // actor accepts only idle (which lets it move again).
        [Theory]
        [InlineData(StateId.idle, true)]
        [InlineData(StateId.move, false)]
        [InlineData(StateId.hurt, false)]
        [InlineData(StateId.dead, false)]
        public void StateChangeFollowsTheStateRules(int next, bool accepted)
        {
            using (TestGame game = new TestGame())
            {
                PlayerObject monster = Monster(game, 0);
                StateMgr states = monster.stateMgr;

                Assert.True(states.EnterState(StateId.idle, null, AnimationcId.Breath));
                Assert.True(states.EnterState(StateId.dead, null, AnimationcId.Breath));
                Assert.Equal(StateId.dead, states.CurrentState());
                Assert.Equal(StateId.idle, states.LastState());
                Assert.False(monster.chaController.enabled);

                Assert.Equal(accepted, states.EnterState(next, null, AnimationcId.Breath));
                Assert.Equal(accepted ? next : StateId.dead, states.CurrentState());
                Assert.Equal(accepted, monster.chaController.enabled);
            }
        }

        // A skill of the local player on a monster: (damage * basicRatio + theurgyPower) reduced by
        // armor to raw * damage / (damage + armor) comes off the monster's HP, is logged, and turns the
        // monster on the attacker. Hit above dodge and no critical strike make it certain.
        [Theory]
        [InlineData(0, 200)]
        [InlineData(100, 100)]
        [InlineData(300, 50)]
        public void SkillDamageComesOffTheMonstersHp(int armor, int damage)
        {
            using (TestGame game = new TestGame())
            {
                PlayerObject monster = Monster(game, armor);
                App.game.localUserData.UserID = UserId;
                App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.Damage] = 100;
                App.game.localUserData.attributeInfo[SimuActorData.ActorAttributeInfo.Hit] = 10;
                SimuActorData simu = App.game.simulationMgr.SinglePveDataIns.simuActorData;
                SimuActorData.SimuActorGroup group = new SimuActorData.SimuActorGroup { groupId = 1, groupType = (int)MapEditorSettings.NpcTypeE.Monster };
                SimuActorData.ActorAttributeInfo actor = group.AddActor(MonsterId, 100, new List<int>(), new List<int>());
                simu.AddGroup(group);

                simu.PlayerDamage(new lib.Actor { id = UserId, type = lib.Actor.Type.PLAYER },
                    new List<lib.Actor> { new lib.Actor { id = MonsterId, type = lib.Actor.Type.AIPLAYER } }, 10);

                Assert.Equal(1000 - damage, monster.actorData.HP);
                Assert.Equal(1000 - damage, actor.attributeInfo[SimuActorData.ActorAttributeInfo.HP]);
                Assert.Equal(damage, simu.damageInfoL[0].damage);
                Assert.Equal(UserId, actor.targetId);
            }
        }
    }
}
