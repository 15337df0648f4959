/*
 * String constants naming animation states: one set for player-style actors and a smaller set for
 * monsters. The states and hurt effects pass these names to AnimationController for crossfades and
 * length lookups. Several monster names share their values with the actor set, for example
 * MonsterAniId.Attack and AnimationcId.Attack1, so both resolve to the same clip name.
 */
namespace Seed
{
    public class AnimationcId
    {
        public const string Breath = "breath";
        public const string Walk = "run";
        public const string Run = "run";
        public const string Attack1 = "attack1";
        public const string Attack1_back = "attack1_back";
        public const string Attack2 = "attack2";
        public const string Attack2_back = "attack2_back";
        public const string Attack3 = "attack3";
        public const string Attack3_back = "attack3_back";
        public const string Attack4 = "attack4";
        public const string Attack4_back = "attack4_back";
        public const string Skill1 = "skill01";
        public const string Damage1 = "damage1";
        public const string Damage2 = "damage2";
        public const string KnockDown = "knockdown";
        public const string KnockUp = "knockup";
        public const string Dead = "dead";
        public const string Falling = "zl_xh";
        public const string Idol = "idol";
        public const string Faint = "coma";
    }

    public class MonsterAniId
    {
        public const string Breath = "breath";
        public const string Run = "run";
        public const string Attack = "attack1";
        public const string Damage1 = "damage1";
        public const string Damage2 = "damage2";
        public const string Dead = "dead";
    }
}
