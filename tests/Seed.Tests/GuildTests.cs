using Xunit;

namespace Seed.Tests
{
    public class GuildTests : IClassFixture<City>
    {
        readonly City city;

        public GuildTests(City city)
        {
            this.city = city;
        }

        // Two guilds are listed; the role joins Ironwood (its master takes it in), sees the hall, the members, Edda's info
        // and the guilds ranked by money and by the battle of a hundred (Ironwood its own) and listed, contributes 100 gold
        // (the coin goes, the contribution shows), is refused the manifesto, and leaves; then a guild under a taken name is
        // refused and one under its own name is made, the role its master, for 500 gold, whose manifesto, Ayla taken in and
        // raised to elite, and exit stay on reopening; the exit is taken back and Ayla removed.
        [Fact]
        public void GuildsAreJoinedContributedToLeftAndMade()
        {
            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Do("show Guild").Contains("Silverleaf"));
            Assert.Contains("guildname: Ironwood", Play.Do("show Guild"));
            Play.Do("click guildApply");
            Play.RunUntil(() => App.game.localUserData.MyGuildId == 1);
            Play.Do("click Guild_Close");

            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Do("show MyGuild").Contains("guildNameLab: Ironwood"));
            Assert.Contains("myPositionLab: Member", Play.Do("show MyGuild"));
            Play.Do("click tab3");
            Play.RunUntil(() => Play.Do("show MyGuild").Contains("nameLab: Edda"));
            Assert.Contains("guildNumbLab: Members 3/30", Play.Do("show MyGuild"));
            Play.Do("click memberRow(Clone)#2");
            Assert.Contains("playerNameLab: Edda\nplayerLevelLab: Lv.11", Play.Do("show manageMember/playerInfoFrame"));
            Play.Do("click MyGuild_ClosePlayer");
            Play.Do("click tab5");
            Assert.True(Play.RunUntil(() => Play.Do("show MyGuild").Contains("selfMoneyRank/nameLab: Ironwood")));
            Assert.Contains("moneyCopyItem(Clone)/nameLab: Silverleaf", Play.Do("show MyGuild"));
            Play.Do("click rankPunchUp");
            Assert.True(Play.RunUntil(() => Play.Do("show MyGuild").Contains("selfPubchUpRank/nameLab: Ironwood")));
            Assert.Contains("pubchUpCopyItem(Clone)/nameLab: Silverleaf", Play.Do("show MyGuild"));
            Play.Do("click rankBase");
            Assert.True(Play.RunUntil(() => Play.Do("show baseRankCol").Contains("baseCopyItem(Clone)/nameLab: Silverleaf")));

            Play.Do("click MyGuild_Contribution");
            Play.Do("click goldContribute");
            Play.RunUntil(() => Play.Do("show MyGuildContribute").Contains("contributeLab: 1"));
            Assert.Contains("goldLab: 900", Play.Do("show MyGuildContribute"));
            Assert.Contains("guildMoney: 2401", Play.Do("show MyGuildContribute"));
            Play.Do("click MyGUIldContribute_Close");
            Play.Do("type manifestoInput Hold the line");
            Play.Do("click MyGuild_SendManifesto");
            Assert.Contains("Only the master and the assistant may edit the texts", Play.Do("show ObtainTips"));

            Play.Do("click MyGuild_Exit");
            Play.Do("click MyGuild_ExitConfirm");
            Play.RunUntil(() => App.game.localUserData.MyGuildId == 0);

            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Shown("Guild"));
            Play.Do("type createInput Ironwood");
            Play.Do("click Guild_Create");
            Assert.Contains("A guild of that name stands already", Play.Do("show ObtainTips"));
            Play.Do("type createInput " + city.RoleName);
            Play.Do("click Guild_Create");
            Play.RunUntil(() => Play.Do("show MyGuild").Contains("guildNameLab: " + city.RoleName));
            Assert.Contains("myPositionLab: Master", Play.Do("show MyGuild"));
            Assert.Contains("MoneyLab: 400", Play.Do("show MainPlayerInfo"));
            Play.Do("type manifestoInput Hold the line");
            Play.Do("click MyGuild_SendManifesto");
            Play.Do("click tab3");
            Play.Do("click MyGuild_ApplyTag");
            Play.RunUntil(() => Play.Do("show manageApply").Contains("nameLab: Ayla"));
            // The list asked again, and the guild's background check sent before its reply: each reply finds its own sender.
            MsgMyGuild.SendFindApply();
            MsgMyGuild.CheckMemberUnhandle();
            Assert.True(Play.RunUntil(() => !Play.Shown("Connecting")));
            Play.Do("click applyRow(Clone)/applyPass");
            Play.Do("click MyGuild_MemberTag");
            Play.RunUntil(() => Play.Do("show manageMember").Contains("nameLab: Ayla"));
            Play.Do("click memberRow(Clone)#2");
            Play.Do("click MyGuild_ChangeStatusUp");
            Play.Do("click MyGuild_ChangeStatusConfirm");
            Play.Do("click SelectDialog_Choice2");
            Play.Do("click MyGuild_Exit");
            Play.Do("click MyGuild_ExitConfirm");
            Play.Do("click MyGuild_Close");
            Play.Do("click MainCityFunc_Guild");
            Assert.True(Play.RunUntil(() => Play.Do("show MyGuild").Contains("onlyShowManifestoLab: Hold the line")));
            Play.Do("click tab3");
            Assert.True(Play.RunUntil(() => Play.Do("show manageMember").Contains("statusLab: Elite")));
            Play.Do("click MyGuild_Exit");
            Assert.Contains("exitFrameShowLab: The guild will be dissolved in 24 hours", Play.Do("show manageMember"));
            Play.Do("click MyGuild_ExitConfirm");
            Play.Do("click memberRow(Clone)#2");
            Play.Do("click MyGuild_Remove");
            Play.Do("click MyGuild_RemoveConfirm");
            Play.Do("click MyGuild_Close");
            Play.Do("click MainCityFunc_Guild");
            Play.Do("click tab3");
            Assert.True(Play.RunUntil(() => Play.Do("show manageMember").Contains("Members 1/30")));
            Play.Do("click MyGuild_Exit");
            Assert.Contains("exitFrameShowLab: Dissolve the guild?", Play.Do("show manageMember"));
            Play.Do("click MyGuild_Close");
        }
    }
    public class GuildScreenTests : IClassFixture<City>
    {
        readonly City city;

        public GuildScreenTests(City city)
        {
            this.city = city;
        }

        // A master of a new guild, having given 500 gold (guild money and contribution 5), raises the hall for 1
        // guild money, learns a guild skill and buys a stone from the guild shop for contribution; signs the guild
        // up for the battle of a hundred, sees the challenge board against Ironwood and the own record, and in the
        // battle is called to fight by Ironwood's master, fells its copy and is rewarded.
        [Fact]
        public void GuildBuildingsSkillsShopAndBattlesAreOffered()
        {
            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Shown("Guild"));
            Play.Do("type createInput " + city.RoleName);
            Play.Do("click Guild_Create");
            Play.RunUntil(() => Play.Shown("MyGuild"));
            Play.Do("click MyGuild_Contribution");
            Play.Do("click goldAdd");
            Play.Do("click goldContribute");
            Play.RunUntil(() => Play.Do("show MyGuildContribute").Contains("contributeLab: 5"));
            Play.Do("click MyGUIldContribute_Close");

            Play.Do("click tab2");
            Play.RunUntil(() => Play.Do("show buildList").Contains("Skill hall"));
            Play.Do("click buildLevelup");
            Play.Do("click levelupConfirm");
            Play.RunUntil(() => Play.Do("show ObtainTips").Contains("Hall is now level 2"));
            Play.Do("click buildEnter");
            Play.RunUntil(() => Play.Do("show skillFrame").Contains("Guild strength"));
            Play.Do("click skillStudy");
            Play.RunUntil(() => Play.Do("show skillFrame").Contains("levelLab: Lv.1"));
            Assert.Contains("tokenLab: 4", Play.Do("show skillFrame"));
            Play.Do("click MyGuild_Close");
            Play.Do("click buildEnter#2");
            Play.RunUntil(() => Play.Do("show shopFrame").Contains("priceLab: 2"));
            Play.Do("click buy");
            Play.RunUntil(() => Play.Do("show shopFrame").Contains("tokenLab: 3"));
            Assert.Equal(3, BagMgr.Instance.GetItemNumById(4001));

            Play.Do("click tab4");
            Play.RunUntil(() => Play.Do("show activityList").Contains("Battle of a hundred"));
            Play.Do("click pick#2");
            Play.Do("click MyGuild_ActivityEnter");
            Play.Do("click MyGuild_ActivityPunchUpApply");
            Play.RunUntil(() => Play.Do("show enterButtonLab").Contains("Enter"));
            Play.Do("click pick");
            Play.Do("click MyGuild_ActivityEnter");
            Play.RunUntil(() => Play.Do("show GuildBattle").Contains("Name: Cato"));
            Assert.Contains("rivalInfo0: Ironwood", Play.Do("show GuildBattle"));
            Play.Do("click GuildBattle_MyGuild");
            Play.RunUntil(() => Play.Do("show GuildStatus").Contains("Name: " + city.RoleName));
            Play.Do("click GuildStatus_Close");
            Play.Do("click GuildBattle_Close");

            Play.Do("click MainCityFunc_Guild");
            Play.RunUntil(() => Play.Shown("MyGuild"));
            Play.Do("click tab4");
            Play.Do("click pick#2");
            Play.Do("click MyGuild_ActivityEnter");
            Play.RunUntil(() => Play.Shown("GuildOnlineCalling"));
            Assert.Contains("Cato calls you to fight", Play.Do("show GuildOnlineCalling"));
            Assert.Contains("Label_RivalName: Ironwood", Play.Do("show GuildOnlinePerpare"));
            Play.RunUntil(() => Play.Shown("joystick"));
            Play.Do("click joystick_Auto");
            Play.RunUntil(() => Play.Shown("GuildOnlineReward"));
            Assert.Contains("Score: 30", Play.Do("show GuildOnlineReward"));
        }
    }
}
