/*
 * Plain data holders for tasks. TaskInfo keeps a task's id, progress state, category, submit time
 * and a list of conditions. TaskCondition pairs one condition kind with two integer parameters.
 * Nothing here enforces how the state advances or what the list holds.
 */
using UnityEngine;
using System.Collections;
using System;

namespace Seed
{
	public class TaskInfo
	{
		public int TaskId;
		/// <summary>
		/// Members are numbered from 1, so ACCEPT, COMPLETE and SUBMIT take 2, 3 and 4 implicitly;
		/// the value 0 names no member.
		/// </summary>
		public enum TaskState
		{
			ACTIVE = 1,
			ACCEPT,
			COMPLETE,
			SUBMIT,
		}
		/// <summary>
		/// Without this initializer a new instance would hold 0, which matches no TaskState member.
		/// </summary>
		public TaskState state=TaskState.ACTIVE;
		public long submitTime;
		public enum TaskType
		{
			/// <summary>
			/// MAIN is 1, so SUB, DAILY and Exp become 2, 3 and 4.
			/// </summary>
			MAIN=1,
			SUB,
			DAILY,
			Exp,
		}
		public TaskType Type=TaskType.MAIN;
		/// <summary>
		/// ArrayList stores plain objects, so readers must cast each element; nothing here limits
		/// entries to TaskCondition.
		/// </summary>
		public ArrayList conditions=new ArrayList();
		public int taskConditionIndex;
		public bool outMapTalkComplete=false;
	}
	public class TaskCondition
	{
		/// <summary>
		/// Numbering starts at 1 and each following member adds one, e.g.
		/// TASK_CONDITION_ACHIEVE_X_LEVEL is 8. Inserting or reordering members shifts the numeric
		/// value of every member after that point.
		/// </summary>
		public enum TaskConditionType
		{
			TASK_CONDITION_COMPLETE_NOVICE_STEP =1 ,			// 完成新手STEP
			TASK_CONDITION_STRENGTHEN_X_POSITION_EQUIP_Y_LEVEL , // 某个位置上的装备强化到了Y级
			TASK_CONDITION_PROMOTE_X_POSITION_EQUIP_Y_LEVEL , //  某个位置上的装备进阶到了Y级
			TASK_CONDITION_STRENGTHEN_X_POSITION_BINDGOD_Y_LEVEL ,  //  某个位置上的圣器强化到了Y级
			TASK_CONDITION_PROMOTE_X_POSITION_BINDGOD_Y_LEVEL ,     //  某个位置上的圣器进阶到了Y级
			TASK_CONDITION_X_STAR_PASS_Y_MAP ,				// X星通关地图Y
			TASK_CONDITION_COLLECT_X_ITEM_Y_NUM  ,               // 收集X类,Y个
			TASK_CONDITION_ACHIEVE_X_LEVEL  ,					// 角色等级达到X级！
			TASK_CONDITION_DIALOGUE_X_NPC   ,					  //  接受或完成X对话列表对应的任务！
			TASK_CONDITION_STRENGTHEN_EQUIP_X_NUM, //  将装备强化到X级的装备个数！
			TASK_CONDITION_PROMOTE_EQUIP_X_NUM ,		//  将装备进阶到X级的装备个数！
			TASK_CONDITION_STRENGTHEN_BINDGOD_X_NUM ,	//  将圣器强化到X级的圣器个数！
			TASK_CONDITION_PROMOTE_BINDGOD_X_NUM,		//  将圣器进阶到X级的圣器个数！
			TASK_CONDITION_UPGRADE_ROLE_SKILL_X_NUM ,	  //   指定的X个技能升级到X级，
			TASK_CONDITION_SYNTHESIS_STONE_X_NUM        ,  // 合成X个宝石，
			TASK_CONDITION_PET_CULTURE_X_NUM         ,			  // 进行X次灵兽培养，
			TASK_CONDITION_SUCCINCT_X_NUM                ,       // 进行X次洗髓，
			TASK_CONDITION_BANQUET_X_NUM                 ,				 // 进行X次靖安天下，
			TASK_CONDITION_SEND_MESSAGE_FRIEND_X_NUM     ,      // 给好友送X次小心心，
			TASK_CONDITION_CLIMBING_TOWER_X_NUM ,					//  进入妖魔岛挑战X个妖魔关卡，
			TASK_CONDITION_ENDWAR_X_NUM										,   // 进行X次兵临城下，
			TASK_CONDITION_PASS_MAP_X_NUM             ,     //	通过G关走马灯，
			TASK_CONDITION_WANTED_X_NUM       ,         //	通缉成功Z次，
			TASK_CONDITION_X_ACTIVITIES_COMPLETE,//完成X个活动
			TASK_CONDITION_COST_BLUE_DIAMONDS,//消耗蓝钻
			TASK_CONDITION_CARD_ACHIEVE_X_LEVEL, //卡牌等级达到X级
			TASK_CONDITION_ALREADY_X_STAR_PASS_Y_MAP,//X星卡牌已经通过X地图
			TASK_CONDITION_HAVE_X_ITEM_Y_NUM,//拥有N个辉夜战魂
			TASK_CONDITION_KILL_X_MONSTER_Y_NUM,//击败N个X怪物
			TASK_CONDITION_X_NUM_PASS_Y_MAP,//完成N次Y地图
			TASK_CONDITION_X_LEVEL_Y_SKILL,    //X级天敕技能
			TASK_CONDITION_SKILL_STUDY_X_NUM,// 强化/学习X个技能
			TASK_CONDITION_STRENGTHEN_ROLE_X_NUM,   //强化X次角色
			TASK_CONDITION_STRENGTHEN_PET_X_NUM,   //强化X次精灵
			TASK_CONDITION_PASS_MULIT_MAP_X_NUM,   //过关走马灯 并且扫荡N次
			TASK_CONDITION_TRUMP_UPGRADE_X_NUM,     //法宝升级N次
			TASK_CONDITION_STAR_GROW_X_NUM,         //卡牌养成N次
			TASK_CONDITION_CAT_X_NUM,              //猫屋功能N次
			TASK_CONDITION_PET_UPGRADE_X_NUM,      //精灵升级N次
			TASK_CONDITION_PVP_X_NUM,              //竞技场竞技N次   			
			TASK_CONDITION_X_HP_PASS_Y_MAP,     //血量低于lv通过map
			TASK_CONDITION_X_MAP_EXCEED_Y_COMBO,//以x的评价通过Y的关卡
			TASK_CONDITION_X_PET_PASS_Y_MAP,//关卡通过次数（从1次开始计算，最近的版本中最大是5）
			TASK_CONDITION_X_NUM_PET_SUMMON,//精灵召唤N次
			TASK_CONDITION_X_NUM_EQUIP_REFINE,//装备强化N次
		}

		public TaskConditionType Id;
	    /// <summary>
	    /// Both parameters start at 0. What they mean depends on Id, matching the X and Y in that
	    /// member's comment.
	    /// </summary>
	    public int Num1=0;
	    public int Num2=0;
	}
}
