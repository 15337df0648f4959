/*
 * Holds the auto-attack, single-player PVE simulation and command objects, all created in the
 * constructor, and passes the host's lifecycle calls on to them. Start and OnGUI reach only the
 * command manager. Update ticks auto attack, then the PVE data, then commands, in that order every
 * frame. Reset only switches auto attack off and leaves the PVE data as it is.
 */
using UnityEngine;

namespace Seed
{
    class SimulationMgr
    {
        // 静态数据
        public SinglePveData singlePveData;

        // 自动战斗
        private AutoAttack autoAttack;
        private CommandMgr commandMgr;

        public SimulationMgr()
        {
            autoAttack = new AutoAttack();
            singlePveData = new SinglePveData();
            commandMgr = new CommandMgr();
        }

        public SinglePveData SinglePveDataIns
        {
            get
            {
                return singlePveData;
            }
        }

        public void Start()
        {
            if (commandMgr != null)
            {
                commandMgr.Start();
            }
        }
        /// <summary>
        /// Fixed order each frame: auto-attack first, then the PVE simulation's timers and spawns,
        /// then commands.
        /// </summary>
        public void Update()
        {
            if (autoAttack != null)
            {
                autoAttack.Update();
            }
            if (singlePveData != null)
            {
                singlePveData.Update();
            }
            if (commandMgr != null)
            {
                commandMgr.Update();
            }
        }

        public void Shutdown()
        {

        }

        public void Pause(bool flag)
        {

        }

        public void OnGUI()
        {
            if (commandMgr != null)
            {
                commandMgr.OnGUI();
            }
        }

        public void Reset()
        {
            RunAutoAttack = false;
        }

        /// <summary>
        /// 自动战斗开关 [true: 运行自动战斗] [false: 暂停自动战斗]
        /// </summary>
        public bool RunAutoAttack
        {
            // Reads and writes pass straight through to autoAttack, which the constructor always
            // creates.
            get { return autoAttack.Enable; }
            set { autoAttack.Enable = value; }
        }
    }
}
