/*
 * Queues and runs skills for one player object. AddSkill and AddComboSkill turn each request into
 * a SkillParm in waitSkillList, whose head is the skill currently playing, and ExecuteSkill plays
 * that head through ActorAction. SkillFinish must be called when a skill ends: it removes the
 * head, then either starts the next entry or clears the state. Combo skills can queue behind each
 * other; they form a block of ids that starts at the actor's comboSkillId. Any other skill clears
 * the queue and sets isLock, and every add call then returns without effect until SkillFinish or
 * ResetSkillControl clears it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    public class SkillController
    {
        //当前技能
        private SkillParm currentSkillParm;
        private PlayerObject playerObject;
        //等待释放的技能列表
        private List<SkillParm> waitSkillList;
        //combo技能计数
        private int comboSkillNum;
        /// <summary>
        /// True while a non-combo skill is executing; every add method returns at once while it is
        /// set.
        /// </summary>
        private bool isLock;
        private int hurtSkillId;
        private int hurtServerSkillId;
        private long attackServerId;
        private bool hurtIsSend;

        public SkillController(PlayerObject player)
        {
            //构造函数
            playerObject = player;
            currentSkillParm = null;
            comboSkillNum = 0;
            waitSkillList = new List<SkillParm>();
        }

        /// <summary>
        /// 受击发送标记
        /// </summary>
        public bool HurtIsSend
        {
            get { return hurtIsSend; }
            set { hurtIsSend = value; }
        }

        //当前技能ID（客户端）
        public int GetCurrentSkillId()
        {
            if (currentSkillParm != null)
            {
                return currentSkillParm.skillId;
            }
            return 0;
        }

        //获得当前的服务器技能ID
        public int GetCurrentSkillServerId()
        {
            if (currentSkillParm != null)
            {
                return currentSkillParm.serverId;
            }
            return 0;
        }

        //受击技能ID（客户端）
        public void SetHurtSkillId(int skillId)
        {
            hurtSkillId = skillId;
        }

        public int GetHurtSkillId()
        {
            return hurtSkillId;
        }
        //受击技能ID（服务器）
        public void SetHurtServerSkillId(int skillId)
        {
            hurtServerSkillId = skillId;
        }

        public int GetHurtServerSkillId()
        {
            return hurtServerSkillId;
        }
        //攻击者ID
        public void SetAttackServerId(long id)
        {
            attackServerId = id;
        }

        public long GetAttackServerId()
        {
            return attackServerId;
        }

        /// <summary>
        /// 获取当前待释放的技能数量
        /// </summary>
        public int GetUnspeltSkillCount()
        {
            return waitSkillList.Count;
        }

        //添加连招技能
        public void AddComboSkill(bool isSend)
        {
            if (isLock)
            {
                return;
            }

            // Example with maxComboCount 3: the first call, with nothing playing, queues
            // comboSkillId and sets the count to 1. The next two calls queue comboSkillId+1 and
            // +2, and any further call is ignored until the chain ends.
            if (currentSkillParm != null)
            {
                if (IsComboSkill(currentSkillParm.serverId) && comboSkillNum < playerObject.actorData.maxComboCount)
                {
                    //可以combo
                    AddSkill(playerObject.actorData.comboSkillId + comboSkillNum, true);
                    comboSkillNum++;
                }
            }
            else
                //释放普通攻击技能（该技能为combo的第一个技能）
            {
                AddSkill(playerObject.actorData.comboSkillId, true);
                comboSkillNum = 1;
            }
        }

        //服务器发送来的SkillID转换为客户端能识别的skillID
        public int GetClientId(int serverId)
        {
            s_role_skill_data_info.s_role_skill_data_info_data info = s_role_skill_data_info.GetDataById(serverId);
            return info.clientId;
        }

        //添加技能，服务器id写在表格里（一一对应客户端的动作id）
        public void AddSkill(int serverId, bool isSend)
        {
            if (isLock)
            {
                return;      //技能被锁定
            }

            SkillParm skillParm = new SkillParm();

            // Ids of 100000 or more skip the table lookup and serve as both client and server id.
            // Smaller ids take their client id from the table row.
            if (serverId >= 100000)
            {
                //服务器skillId 不可能出现大于100000
                skillParm.skillId = serverId;
                skillParm.serverId = serverId;
            }
            else
            {
                //表格中服务器和客户端的技能ID并不是一一对应的，有的ID是重复的，因此需要一个转换
                s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(serverId);
                skillParm.skillId = data.clientId;
                skillParm.serverId = serverId;
            }

            skillParm.isSend = isSend;

            // A non-combo request drops everything queued, including a combo skill playing at
            // index 0, so the new skill is left alone in the list and starts at once below.
            if (!IsComboSkill(skillParm.serverId))
            {
                waitSkillList.Clear();
            }

            waitSkillList.Add(skillParm);

            // Only a request that lands in an empty list starts here; any later entry waits for
            // SkillFinish.
            if (waitSkillList.Count == 1)
            {
                ExecuteSkill();
            }
        }

        public void AddSkill(int serverId, Vector3 pos, Quaternion rota, bool isSend)
        {
            if (isLock)
            {
                return;
            }

            SkillParm skillParm = new SkillParm();

            if (serverId >= 100000)
            {
                skillParm.skillId = serverId;
                skillParm.serverId = serverId;
            }
            else
            {
                s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(serverId);
                skillParm.skillId = data.clientId;
                skillParm.serverId = serverId;
            }

            skillParm.position = pos;
            skillParm.rotation = rota;
            skillParm.isHasPostion = true;
            skillParm.isHasRotation = true;

            skillParm.isSend = isSend;

            if (!IsComboSkill(skillParm.serverId))
            {
                waitSkillList.Clear();
            }

            waitSkillList.Add(skillParm);

            if (waitSkillList.Count == 1)
            {
                //添加技能
                ExecuteSkill();
            }
        }

        //服务器id 需要转换为客户端技能Id
        public void AddSkill(int serverId, long targetId, Vector3 pos, Quaternion rota, bool isSend)
        {
            if (isLock)
            {
                return;
            }

            SkillParm skillParm = new SkillParm();

            if (serverId >= 100000)
            {
                skillParm.skillId = serverId;
                skillParm.serverId = serverId;
            }
            else
            {
                s_role_skill_data_info.s_role_skill_data_info_data data = s_role_skill_data_info.GetDataById(serverId);
                skillParm.skillId = data.clientId;
                skillParm.serverId = serverId;
            }

            skillParm.position = pos;
            skillParm.rotation = rota;
            skillParm.targetId = targetId;
            skillParm.isHasPostion = true;
            skillParm.isHasRotation = true;
            skillParm.isHasTargetId = true;
            skillParm.isSend = isSend;

            if (!IsComboSkill(skillParm.serverId))
            {
                waitSkillList.Clear();
            }

            waitSkillList.Add(skillParm);

            if (waitSkillList.Count == 1)
            {
                ExecuteSkill();
            }
        }

        //判断是否为combo技能
        public bool IsComboSkill(int serverSkillId)
        {
            int comboSkillId = playerObject.actorData.comboSkillId;
            int comboSkillCount = playerObject.actorData.maxComboCount;

            //comboID=0说明该模型不能连招
            if (comboSkillId == 0)
            {
                return false;
            }

            // The range is half-open: with comboSkillId 1000 and maxComboCount 3, ids 1000 to 1002
            // are combo skills and 1003 is not.
            if (serverSkillId >= comboSkillId && serverSkillId < comboSkillId + comboSkillCount)
            {
                return true;
            }
            return false;
        }

        //当前状态是否在combo中（后面有未释放的连招）
        public bool IsComboState()
        {
            if (IsComboSkill(currentSkillParm.serverId) && waitSkillList.Count > 1) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when an independent skill starts, so no queued combo step runs after it finishes.
        /// </summary>
        private void RemoveComboSkill()
        {
            //遍历list时不能直接修改list，先收集再移除
            List<SkillParm> removeList = new List<SkillParm>();

            for (int i = 0; i < waitSkillList.Count; i++)
            {
                if (IsComboSkill(waitSkillList[i].serverId))
                {
                    //需要把所有的combo技能移除
                    removeList.Add(waitSkillList[i]);
                }
            }

            for (int i = 0; i < removeList.Count; i++)
            {
                waitSkillList.Remove(removeList[i]);
            }

            comboSkillNum = 0;
        }

        public bool IsSkillLock()
        {
            return isLock;
        }

        //重置技能控制
        public void ResetSkillControl()
        {
            waitSkillList.Clear();
            isLock = false;
            comboSkillNum = 0;
            currentSkillParm = null;
        }

        public void ExecuteSkill()
        {
            // The head stays in the list while it plays and SkillFinish removes it, so the list
            // must not be empty here.
            currentSkillParm = waitSkillList[0];

            if (IsComboSkill(currentSkillParm.serverId))
            {
                //有攻击吼叫
                int comboSkillId = playerObject.actorData.comboSkillId;
                int comboSkillCount = playerObject.actorData.maxComboCount;

                // Example with comboSkillId 1000 and maxComboCount 4: server id 1001 gives 3
                // (sound row 3), 1002 gives 2 (row 4) and 1003 gives 1 (row 5). 1000 gives 4,
                // matches no case and keeps the default row 3.
                int index = comboSkillId + comboSkillCount - currentSkillParm.serverId;

                int sounddataId = 3;

                switch (index)
                {
                    case 3:
                        sounddataId = 3;
                        break;

                    case 2:
                        sounddataId = 4;
                        break;

                    case 1:
                        sounddataId = 5;
                        break;

                    case 0:
                        sounddataId = 6;
                        break;
                }

                s_menu_playersound_info.s_menu_playersound_info_data data = s_menu_playersound_info.GetDataById(sounddataId);

                string soundString = string.Empty;

                // Chooses the column by the local user's career, not by this player's; any career
                // other than 1 to 4 leaves the name empty.
                switch (App.game.localUserData.Career)
                {
                    case 1:
                        soundString = data.houzi;
                        break;

                    case 2:
                        soundString = data.yaohu;
                        break;

                    case 3:
                        soundString = data.yutu;
                        break;

                    case 4:
                        soundString = data.kuangniu;
                        break;
                }

                //只有本地玩家播放攻击声音
                if (playerObject.actorData.serverId == App.game.localUserData.actorData.serverId)
                {
                    App.game.sceneMgr.soundManager.PlaySoundbychance(soundString, data.jilv, false);
                }
            }
            //非连招状态下技能具有独立性
            else
            {
                RemoveComboSkill();
                isLock = true;
            }

            //根据是否有位置和目标，播放动作
            if (currentSkillParm.isHasPostion)
            {
                if (currentSkillParm.isHasTargetId)
                {
                    ActorAction.PlaySkill(playerObject, currentSkillParm.skillId, currentSkillParm.targetId, currentSkillParm.position, currentSkillParm.rotation);
                }
                else
                {
                    ActorAction.PlaySkill(playerObject, currentSkillParm.skillId, currentSkillParm.position, currentSkillParm.rotation);
                }
            }
            else
            {
                ActorAction.PlaySkill(playerObject, currentSkillParm.skillId);
            }
        }

        //获得当前释放技能的参数
        public SkillParm GetCurretSkillParm() {
            return currentSkillParm;
        }

        /// <summary>
        /// Call once per executed skill. It unlocks only when the finished skill was not a combo
        /// skill. When nothing remains queued, it resets the counter and current skill, so the next
        /// AddComboSkill starts a new chain.
        /// </summary>
        public void SkillFinish()
        {
            if (!IsComboSkill(currentSkillParm.serverId))
            {
                isLock = false;
            }

            waitSkillList.Remove(currentSkillParm);

            if (waitSkillList.Count > 0)
            {
                ExecuteSkill();
            }
            else
            {
                comboSkillNum = 0;
                currentSkillParm = null;
            }
        }

        public void Update()
        {
        }

        //技能参数
        public class SkillParm
        {
            public int skillId;
            public int serverId;
            public long targetId;

            public bool isHasTargetId;
            public bool isHasPostion;
            public bool isHasRotation;
            public bool isSend;

            public Vector3 position = Vector3.zero;
            public Quaternion rotation = Quaternion.identity;
        }
    }
}
