using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Seed.Tests
{
    public class BattleSceneTests : IClassFixture<City>
    {
        static List<PlayerObject> Monsters()
        {
            return ObjectContainer.playerObjects.Values.Where(p => p.actorData.Group == 2 && p.actorData.HP > 0).ToList();
        }

        // In stage 21 (from the city's map) the wolf and the boar come at the role. One press of attack lands the
        // combo's first hit (s_role_skill_data_info 2111, ratio 1) on both: the role's damage 100 against armor 50
        // and 100 is 100 * 100 / 150 = 66 and 100 * 100 / 200 = 50, the HP they lose and the damage the battle screen
        // shows; auto battle then fights on, and the last monster's death ends the battle with the accounts.
        [Fact]
        public void HitsTakeTheComputedDamageAndTheLastDeathEndsTheBattle()
        {
            Play.Do("click MainCityFunc_Map");
            Play.Do("click mapItem0");
            Play.Do("click SinglePveMapInfo_Enter");
            Assert.True(Play.RunUntil(() => Monsters().Count == 2 && Play.Shown("joystick")));
            Dictionary<long, int> before = Monsters().ToDictionary(m => m.actorData.serverId, m => m.actorData.HP);

            Play.Do("click AttackButton");
            Assert.True(Play.RunUntil(() => Monsters().All(m => m.actorData.HP < before[m.actorData.serverId])));
            Assert.Equal(new[] { 66, 50 }, Monsters().OrderBy(m => m.actorData.serverId).Select(m => before[m.actorData.serverId] - m.actorData.HP));
            Assert.Contains("Role_Damage: 116", Play.Do("show BattlePlayerInfo"));
            Assert.False(App.game.simulationMgr.SinglePveDataIns.IsFinish);

            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Monsters().Count < 2) && Play.RunUntil(() => Monsters().Count == 0));
            Assert.True(App.game.simulationMgr.SinglePveDataIns.IsFinish);
            Assert.True(MsgPVE.g_MsgPveIsWin);
            Assert.True(Play.RunUntil(() => Play.Shown("BattleAccounts")));
        }
    }
}
