/*
 * Counts hits in a combo that lapses when no new hit arrives within a time window. Add forwards to
 * the live frame only if one is registered, and AddCombo restarts the countdown and raises the
 * count. Update runs the countdown down each frame and, when it reaches zero, clears both this
 * count and PveSceneState.combonumber.
 */
using System.Collections.Generic;

namespace Seed
{
    class ComboFrame : GUIFrame
    {
        int ComboNum;

        float Circle;
        /// <summary>
        /// Window length in seconds; it is 3 unless Start finds a config row named combo_time,
        /// whose number must parse as an integer.
        /// </summary>
        float CircleB = 3;

        public static ComboFrame Instance = null;

        public static void Add(int attnum = 1)
        {
            if (Instance != null)
            {
                Instance.AddCombo(attnum);
            }
        }

        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<ComboFrame>("Combo");
            App.game.guiMgr.ShowFrame("Combo");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Combo");
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            List<s_config_info.s_config_info_data> ComboTimeList = s_config_info.GetDataByQuery(new string[] { "name" }, new string[] { "==" }, new string[] { "combo_time" });
            if (ComboTimeList.Count > 0)
            {
                CircleB = int.Parse(ComboTimeList[0].number);
            }
        }

        public override void Update()
        {
            base.Update();
            if (Circle > 0)
            {
                Circle -= UnityEngine.Time.deltaTime;
                if (Circle <= 0)
                {
                    Circle = 0;
                    ComboNum = 0;
                    PveSceneState.combonumber = 0;
                }
            }
        }

        public void AddCombo(int attacknum = 1)
        {
            // Each hit restarts the window: with a 3-second window, hits at 0 s and 2 s give a
            // combo of 2 that lapses at 5 s.
            Circle = CircleB;
            ComboNum += attacknum;
            // Keeps the highest combo of the run on SinglePveDataIns; for example, a stored 5 is
            // raised only once ComboNum reaches 6.
            if(App.game.simulationMgr.SinglePveDataIns.Combo < ComboNum)
            {
                App.game.simulationMgr.SinglePveDataIns.Combo = ComboNum;
            }
            AttackNum.Instance.Play(ComboNum);
        }
    }
}
