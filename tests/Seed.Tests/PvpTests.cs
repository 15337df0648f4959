using Xunit;

namespace Seed.Tests
{
    public class PvpTests : IClassFixture<City>
    {
        // The peak duel from the city's button: a rank reward with none to claim is refused with the code's tip
        // (a match outside the activities' open window is too, but that window is the engine-wide activity logic's,
        // which another class's run may have opened); from the activities the league shows the role ranked among
        // the stand-in's roles and the rank rewards per league; a match is found, the matched role's copy is fought
        // in the arena (its AI on the client, the hits settled by the stand-in): left standing, the role falls and is
        // revived after the countdown; then the cups report shows the cups won; leaving it, the league shows the new
        // score.
        [Fact]
        public void AMatchedRivalIsBeatenForCups()
        {
            Play.Do("click MainCityFunc_Pvp");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePvp")));
            Play.Do("click SinglePvp_Get_Award");
            Assert.Contains("desc2: No rank reward to claim", Play.Do("show ObtainTips"));
            Play.Do("click SinglePvp_Close");

            Play.Do("click MainCityFunc_OpenActivity");
            Play.Do("click pvp/Attend");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePvp")));
            string league = Play.Do("show SinglePvp");
            Assert.Contains("curName: Silver league", league);
            Assert.Contains("rankScores0: 1000", league);
            Assert.Contains("NameLab: Ayla", league);
            Play.Do("click SinglePvp_Reward");
            Assert.Contains("leagueRow(Clone)/NameLab: King league", Play.Do("show SinglePvpReward"));
            Play.Do("click SinglePvpReward_close");

            Play.Do("click SinglePvp_Match");
            Assert.Contains("AverageTime: 00:05", Play.Do("show SinglePvpMatch"));
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("wait 15");
            Assert.True(Play.RunUntil(() => Play.Shown("PvPRevive")) || Play.RunUntil(() => Play.Shown("PvPRevive")));
            Assert.True(Play.RunUntil(() => !Play.Shown("PvPRevive") && ObjectContainer.GetPlayerObject(App.game.localUserData.UserID).actorData.HP > 0));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("PVPCupsReport")) || Play.RunUntil(() => Play.Shown("PVPCupsReport")));
            string report = Play.Do("show PVPCupsReport");
            Assert.Contains("TotalCups: Cups:1025", report);
            Assert.Contains("SignLabel: 25", report);
            Assert.Contains("RewardCoin: Denounce:20", report);

            Play.Do("click PVPCupsReport_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("SinglePvp") && Play.Shown("MainCityFunc")));
            Assert.Contains("rankScores0: 1025", Play.Do("show SinglePvp"));
            Play.Do("click SinglePvp_Close");
        }
    
        // The tournament from the city's button: the room's ranking and rank rewards; a day reward not yet earned is
        // refused; a match sets the round against the matched role's copy, whose win shows on the board and in the
        // accounts, closed once their close button shows; back on the page the round's record and score show, the
        // earned day reward gives 300 coin, and a second claim of it is refused.
        [Fact]
        public void ATournamentRoundIsWonForPointsAndTheDayReward()
        {
            Play.Do("click MainCityFunc_Tournament");
            Assert.True(Play.RunUntil(() => Play.Shown("Tournament")));
            string page = Play.Do("show Tournament");
            Assert.Contains("roomNameLab: Novice room", page);
            Assert.Contains("ranks/rankRow(Clone)/nameLab: Ayla", page);
            Assert.Contains("myRankItem/winrateLab: 0/0", page);
            Play.Do("click Tournament_RankReward");
            Assert.Contains("rewardRow(Clone)/indexLab: 4-10", Play.Do("show TournamentRankRewardList"));
            Play.Do("click TournamentRankRewardList_Close");
            Play.Do("click dayRewardItem0");
            Assert.Contains("desc2: That reward is not earned yet", Play.Do("show ObtainTips"));

            Play.Do("click Tournament_Matching");
            Assert.Contains("matchingNeedTimeLab: 00:00:10", Play.Do("show Tournament"));
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("TournamentAccounts")) || Play.RunUntil(() => Play.Shown("TournamentAccounts")));
            Assert.Contains("OursScore: 1", Play.Do("show Battle_PVP_Score"));
            string accounts = Play.Do("show TournamentAccounts");
            Assert.Contains("enemyNameLab: Ayla", accounts);
            Assert.Contains("getScoreLab: 20", accounts);

            Play.Do("wait 3");
            Play.Do("click TournamentAccounts_Close");
            Assert.True(Play.RunUntil(() => Play.Shown("Tournament") && Play.Shown("MainCityFunc")));
            page = Play.Do("show Tournament");
            Assert.Contains("newsLabs0: Round 1: beat Ayla for 20 points", page);
            Assert.Contains("myRankItem/winrateLab: 1/1", page);
            long coin = App.game.localUserData.Coin;
            Play.Do("click dayRewardItem0");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 300));
            Play.Do("click dayRewardItem0");
            Assert.Contains("desc2: That reward is already claimed", Play.Do("show ObtainTips"));
            Play.Do("click Tournament_Close");
        }
    
        // The chaos brawl from the city's button: the day's ranking; a match puts the role in the brawl against three
        // copies, whose falls raise the score on the brawl's panel with its live ranking and streak notice; the final
        // report ranks the role first, and back on the page the bout is logged. The bout's chest is refused before it; the
        // points' chest gives its coin once after it.
        [Fact]
        public void ABrawlIsWonAndLogged()
        {
            Play.Do("click MainCityFunc_Chaos");
            Assert.True(Play.RunUntil(() => Play.Shown("MultiFightEnter")));
            Assert.Contains("copyRankItem(Clone)/Name: Ayla", Play.Do("show MultiFightEnter"));
            Play.Do("click MultiFight_rewardFight");
            Assert.Contains("desc2: Fight a bout for the chest", Play.Do("show ObtainTips"));
            Play.Do("click MultiFight_startMatch");
            Assert.True(Play.RunUntil(() => Play.Shown("joystick")));
            Play.Do("click joystick_Auto");
            Assert.True(Play.RunUntil(() => Play.Shown("MultiFightFinish")) || Play.RunUntil(() => Play.Shown("MultiFightFinish")));
            string panel = Play.Do("show MultiFightUI");
            Assert.Contains("curInter: 30", panel);
            Assert.Contains("rankRow(Clone)/desc1: 1 " + App.game.localUserData.Nickname, panel);
            Assert.Contains("felled 3 in a row", Play.Do("show Notice"));
            string report = Play.Do("show MultiFightFinish");
            Assert.Contains("copyItem(Clone)/Kills: 3", report);
            Assert.Contains("copyItem(Clone)/Score: 30", report);

            Play.Do("click MultiFightFinish_Leave");
            Assert.True(Play.RunUntil(() => Play.Shown("MultiFightEnter") && Play.Shown("MainCityFunc")));
            Assert.Contains("newsRow(Clone)/text: Bout 1: 3 kills, 0 deaths, 30 points", Play.Do("show MultiFightEnter"));
            long coin = App.game.localUserData.Coin;
            Play.Do("click MultiFight_rewardScore");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 300));
            Assert.Contains("rewardScore: 2", Play.Do("show MultiFightEnter"));
            Play.Do("click MultiFight_rewardScore");
            Assert.Contains("desc2: That chest is already taken", Play.Do("show ObtainTips"));
            Play.Do("click MultiFightEnter_Close");
        }
    }
}
