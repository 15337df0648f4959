/*
 * Holds delayed skills for one PlayerObject and fires each one once its countdown runs out. Update
 * subtracts the frame time from each skill's skillCastTime. When the value reaches zero or less,
 * an EffectSkill creates its effect aimed at the owner's current attack target, and the skill is
 * removed in the same frame.
 */
using Seed;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Seed
{
    internal class SpecialSkillMgr
    {
        /// <summary>
        /// Callers add entries directly; they start counting down at the next Update.
        /// </summary>
        public List<SpecialSkill> specialSkillList;
        private PlayerObject mPlayObject;

        public SpecialSkillMgr(PlayerObject playObject)
        {
            mPlayObject = playObject;
            specialSkillList = new List<SpecialSkill>();
        }

        public void Update()
        {
            if (specialSkillList.Count > 0)
            {
                List<SpecialSkill> deleteList = new List<SpecialSkill>();

                
                // Expired skills are collected and removed after the loop, so indices stay valid
                // while iterating. Example: with skillCastTime 0.5 and a 60 fps deltaTime of about
                // 0.0167, the skill fires on about the 30th frame.
                for (int i = 0; i < specialSkillList.Count; i++)
                {
                    SpecialSkill skill = specialSkillList[i];
                    skill.skillCastTime -= Time.deltaTime;
                    if (skill.skillCastTime <= 0)
                    {
                        deleteList.Add(skill);
                        SSkillInfo m_skillData = SkillInfoManager.GetSKillInfo(skill.skillId);
                        
                        switch (skill.type)
                        {
                            case SpecialSkillType.EffectSkill:
                                GameObject target = mPlayObject.aniController.GetAttackTarget();                                
                                App.game.sceneMgr.effectManager.CreateSkillEffect(skill.skillId, skill.skillServerId, m_skillData.skillEffect, mPlayObject, target, false);
                                break;
                            // Other types expire and are removed without any effect.
                            default:
                                break;
                        }
                    }
                }
                
                for (int i = 0; i < deleteList.Count; i++)
                {
                    SpecialSkill skill = deleteList[i];
                    specialSkillList.Remove(skill);
                }

            }
        }




        public enum SpecialSkillType
        {
            EffectSkill = 1,
        }

        /// <summary>
        /// skillCastTime holds the remaining delay in seconds, and Update counts it down.
        /// </summary>
        public class SpecialSkill
        {
            /// <summary>
            /// 技能ID
            /// </summary>
            public int skillId;

            /// <summary>
            /// 技能服务器ID
            /// </summary>
            public int skillServerId;
            /// <summary>
            /// 释放时间
            /// </summary>
            public float skillCastTime;

            /// <summary>
            /// 技能类型
            /// </summary>
            public SpecialSkillType type;
 
         
        }
    }
}
