using Xunit;

namespace Seed.Tests
{
    public class SkillTests : IClassFixture<City>
    {
        static SkillMgr.SkillGroupInfo FirstGroup
        {
            get { return SkillMgr.Instance.GetSkillGroupInfoByIndex(0); }
        }

        static void OpenSkills()
        {
            Play.Do("click MainCityFunc_Skill");
            Assert.True(Play.RunUntil(() => Play.Shown("Skill")));
        }

        // From the city's skill button: the first group lists its two skills with the enabled one's name and the
        // group's level; the level goes up for its coin, the second skill is enabled, a rune on the first opens
        // for two of the three rune chips and is put to use.
        [Fact]
        public void AGroupLevelsUpItsSkillSwitchesAndARuneOpens()
        {
            OpenSkills();
            string shown = Play.Do("show Camera/Panel");
            Assert.Contains("level: 0", shown);
            Assert.Contains("name: Slash", shown);
            Assert.Contains("runeNum: 3", shown);

            long coin = App.game.localUserData.Coin;
            Play.Do("click Skill_Upgrade");
            Assert.True(Play.RunUntil(() => FirstGroup.level == 1));
            Assert.Contains("money: 200", Play.Do("show Camera/Panel"));
            Assert.Contains("MoneyLab: " + (coin - 100), Play.Do("show MainPlayerInfo"));

            Play.Do("click Panel/skill1");
            Assert.Contains("name: Cleave", Play.Do("show Camera/Panel"));
            Play.Do("click Skill_Switch");
            Assert.True(Play.RunUntil(() => FirstGroup.enableSkillId == 1611));

            Play.Do("click Panel/skill0");
            Play.Do("click Panel/rune0");
            Assert.Contains("itemNum: 3/2", Play.Do("show SkillRuneActivate"));
            Play.Do("click SkillRuneActivate_Activate");
            SkillMgr.RuneInfo rune = (SkillMgr.RuneInfo)((SkillMgr.SkillInfo)FirstGroup.skillList[0]).runeList[0];
            Assert.True(Play.RunUntil(() => rune.state == SkillMgr.SkillStateE.OPEN));
            Assert.Contains("runeNum: 1", Play.Do("show Camera/Panel"));
            Play.Do("click Skill_SwitchRune");
            Assert.True(Play.RunUntil(() => ((SkillMgr.SkillInfo)FirstGroup.skillList[0]).enableSkillId == 1651));
            Play.Do("click Skill_Close");
        }

        // What the skill screen refuses: a group's level above the role's (the server's refusal, with its text) and a
        // rune that costs more chips than the role has (the buy prompt).
        [Fact]
        public void ALevelAboveTheRolesAndTooFewRuneChipsAreRefused()
        {
            OpenSkills();
            Play.Do("click Panel/group4");
            int level = SkillMgr.Instance.GetSkillGroupInfoByIndex(4).level;
            for (int i = level; i < 2; i++)
                Play.Do("click Skill_Upgrade");
            Assert.Contains("A skill cannot go above your level", Play.Do("show ObtainTips"));
            Assert.Equal(1, SkillMgr.Instance.GetSkillGroupInfoByIndex(4).level);

            Play.Do("click Panel/group0");
            Play.Do("click Panel/rune1");
            Play.Do("click SkillRuneActivate_Activate");
            Assert.Contains("Text: Not enough rune chips", Play.Do("show CommonBuy"));
            Play.Do("click CommonBuy_close");
            Play.Do("click SkillRuneActivate_Close");
            Play.Do("click Skill_Close");
        }
    }
}
