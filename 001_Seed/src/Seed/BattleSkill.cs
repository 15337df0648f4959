/*
 * Holds one equipped skill slot's state: its id, icon, cost type and amount, cooldown, level and
 * energy figures; LocalUserData keeps five of these and fills them from skill config.
 */
using Seed;
using UnityEngine;

namespace Seed {
internal class BattleSkill 
{
    public int Id = -1;
    public string ShowIcon = string.Empty;                 //技能图标
    public SkillCostTypeE CostType = SkillCostTypeE.MP;                   //技能消耗类型
    public int CostVal;                     //技能类型消耗值

    public float CoolTime;                  //技能冷却时间
    public bool IsCool;
	public int level;

    public int CostMp;                      //回复增加的MP值

    public int EnergyMax;                   //能量技能可以使用的最大能量值
    public float CurEnergy;                 //记录能量技能当前的能量值
    public int EnergyInterval;              //能量技能增加能量的间隔

    public int DurationMp;                  //持续消耗玩家MP值
}
}
