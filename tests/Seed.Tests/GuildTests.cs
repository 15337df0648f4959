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

        // Two guilds are listed; the role joins Ironwood (its master takes it in), sees the hall and the members,
        // contributes 100 gold (the coin goes, the contribution shows) and leaves; then a guild under a taken name is
        // refused and one under its own name is made, the role its master, for 500 gold.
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

            Play.Do("click MyGuild_Contribution");
            Play.Do("click goldContribute");
            Play.RunUntil(() => Play.Do("show MyGuildContribute").Contains("contributeLab: 1"));
            Assert.Contains("goldLab: 900", Play.Do("show MyGuildContribute"));
            Assert.Contains("guildMoney: 2401", Play.Do("show MyGuildContribute"));
            Play.Do("click MyGUIldContribute_Close");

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
            Play.Do("click MyGuild_Close");
        }
    }
}
