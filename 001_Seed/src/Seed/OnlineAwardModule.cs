/*
 * Runs a per-second countdown for the online award, driven each frame by the LogicModel Update
 * call. SetCountdownSeconds sets the duration, and StartCountdown and StopCountdown switch ticking
 * on and off. CountdownUpdate turns frame time into whole-second ticks and passes listeners the
 * formatted remaining time on every tick. At zero the countdown stops itself, and the text becomes
 * text 700707 instead of a time.
 */
using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 在线奖励（即领领礼包模块）
    /// </summary>
    public class OnlineAwardModule : LogicModel
    {
        /// <summary>
        /// Loaded once in Start. GetLeftTime reads the same text id directly and does not use this
        /// field.
        /// </summary>
        public string endTimePattern = string.Empty;

        // 倒计时变量
        private bool countdown = false;
        private int countdownSeconds = 0; // 倒计时时长，单位：秒
        /// <summary>
        /// Carries the fraction of a second between frames, so short frames still add up to whole
        /// ticks.
        /// </summary>
        private float accumulatedSeconds = 0; // 倒计时累积时间

        // 事件
        private Action<string> timeChangedListener; 

        /// <summary>
        /// 单例
        /// </summary>
        private static OnlineAwardModule instance = null;
        public static OnlineAwardModule Instance
        {
            get
            {
                if (instance == null) instance = new OnlineAwardModule();
                return instance;
            }
        }

        public OnlineAwardModule() : base("OnlineAward") { }

        public override void Start()
        {
            base.Start();

            endTimePattern = App.game.multiLangMgr.GetText(700707);
        }

        public override void Update()
        {
            base.Update();

            CountdownUpdate();
        }

        public override void Shutdown()
        {
            base.Shutdown();

        }

        /// <summary>
        /// 设置倒计时时长
        /// </summary>
        public void SetCountdownSeconds(int seconds)
        {
            this.countdownSeconds = seconds;
            // Resetting the fraction makes the new duration start on a full second. Listeners get
            // the new text at once, even while the countdown is stopped.
            this.accumulatedSeconds = 0;

            if(timeChangedListener != null) 
                timeChangedListener(GetLeftTime());
        }

        /// <summary>
        /// 开始倒计时
        /// </summary>
        public void StartCountdown()
        {
            // Does not reset anything, so ticking resumes from the seconds that are left.
            countdown = true;
        }

        /// <summary>
        /// 停止倒计时
        /// </summary>
        public void StopCountdown()
        {
            countdown = false;
        }

        /// <summary>
        /// 倒计时更新
        /// </summary>
        private void CountdownUpdate()
        {
            if (countdown)
            {
                accumulatedSeconds += Time.deltaTime;

                // A loop rather than an if, so one long frame still counts every whole second. For
                // example, a 2.5 s delta gives two ticks and keeps 0.5.
                while (accumulatedSeconds >= 1)
                {
                    accumulatedSeconds -= 1;

                    countdownSeconds--;

                    if (timeChangedListener != null)
                        timeChangedListener(GetLeftTime());

                    // On reaching zero, listeners are notified once by the tick above and once
                    // more after stopping.
                    if (countdownSeconds <= 0)
                    {
                        countdown = false;

                        if (timeChangedListener != null)
                            timeChangedListener(GetLeftTime());
                    }
                }            
            }
        }

        /// <summary>
        /// 获取剩余时间
        /// </summary>
        /// <returns></returns>
        public string GetLeftTime()
        {
            string timeString = string.Empty;
            // Zero or less gives the end text. Otherwise the remaining time is shown in M:S form,
            // wrapped in the red color tags.
            if(countdownSeconds <= 0)
            {
                timeString = App.game.multiLangMgr.GetText(700707);
            }
            else
            {
                timeString = CommonTools.multiLanguageColor_red + TimeMgr.ConvertSecondsToMSFormat(countdownSeconds, ":") + CommonTools.multiLanguageColor_end;
            }
            return timeString;
        }

        /// <summary>
        /// 注册时间改变监听器
        /// </summary>
        /// <param name="listener"></param>
        public void RegisterListener(Action<string> listener)
        {
            // Multicast delegate: a listener added twice is called twice, and each unregister
            // removes one copy.
            timeChangedListener += listener;
        }

        /// <summary>
        /// 取消注册时间改变监听器
        /// </summary>
        /// <param name="listener"></param>
        public void UnregisterListener(Action<string> listener)
        {
            timeChangedListener -= listener;
        }
    }
}
