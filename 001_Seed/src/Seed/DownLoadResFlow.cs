/*
 * Startup step that decides whether forced resource chunks must be downloaded and, if so, drives
 * that download while showing progress on the loading bar. EnterFlow resets to Idle, then starts
 * the download directly when silent download is on, asks the player through a message box
 * otherwise, or goes straight to End when nothing is forced. The box callbacks move the state
 * forward; WaitFlow is polled each update, runs the progress step while in UpdateRes and reports
 * finished only once End is reached. SetStatus runs the leave hook of the old state and the enter
 * hook of the new one.
 */
using System;

namespace Seed
{
    class DownLoadResFlow : SeedFlow
    {
        public enum DownLoadFlowStatus
        {
            Idle,
            UpdateRes,
            End,
        }
        /// <summary>
        /// While this is Idle, WaitFlow does nothing and returns false; only a SetStatus call, from
        /// a message box callback, moves it on.
        /// </summary>
        public DownLoadFlowStatus m_CurrentStatus;
        /// <summary>
        /// Forced bytes still missing when the download started. UpdateResStart records it once,
        /// and it stays the fixed denominator for progress.
        /// </summary>
        public int AllNeedDownLoadBytes;

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : DownLoadResFlow");
            m_CurrentStatus = DownLoadFlowStatus.Idle;

            if (App.game.assetManager.HasForceDownLoadRes())
            {
                if (PlatformDefine.silentdownload)
                {
                    SetStatus(DownLoadFlowStatus.UpdateRes);
                }
                else
                {
                    // The flow stays Idle here until the player answers the box.
                    WaittingConfirmStart();
                }
            }
            else
            {
                SetStatus(DownLoadFlowStatus.End);
            }
        }

        public override bool WaitFlow()
        {
            switch (m_CurrentStatus)
            {
                case DownLoadFlowStatus.Idle:
                    break;
                case DownLoadFlowStatus.UpdateRes:
                    UpdateResing();
                    break;
                case DownLoadFlowStatus.End:
                    return Ending();
                default:
                    break;
            }
            return false;
        }

        public void SetStatus(DownLoadFlowStatus nStatus)
        {
            // Leaving UpdateRes runs UpdateResEnd before the switch, and entering UpdateRes runs
            // UpdateResStart after it. Setting UpdateRes while already in UpdateRes runs both
            // hooks, so the starting byte count is taken again.
            DownLoadFlowStatus orgSta = m_CurrentStatus;
            switch (orgSta)
            {
                case DownLoadFlowStatus.UpdateRes:
                    UpdateResEnd();
                    break;
                default:
                    break;
            }

            m_CurrentStatus = nStatus;

            switch (m_CurrentStatus)
            {
                case DownLoadFlowStatus.UpdateRes:
                    UpdateResStart();
                    break;
                default:
                    break;
            }
        }
        
        #region 强制下载
        /// <summary>
        /// Callback of the forced-download box. The code argument is ignored, so any answer starts
        /// the download with the bar shown at 1%.
        /// </summary>
        public void DownLoadForceCallBack(int code)
        {
            SceneMgr.ShowLoadingWithProgressBar();
            SceneMgr.SetLoadingWithProgressBarValue(0.01f);
            SetStatus(DownLoadFlowStatus.UpdateRes);
        }
        #endregion
        
        #region 背景图资源下载
        /// <summary>
        /// Callback of the optional box. Code 1 starts downloading the background chunks and any
        /// other code skips them; either way the flow goes to End without waiting for that
        /// download.
        /// </summary>
        public void ShowBoxDownLoadCallBack(int code)
        {
            SceneMgr.ShowLoadingWithProgressBar();
            SceneMgr.SetLoadingWithProgressBarValue(0.01f);
            if (code == 1)
            {
                App.game.assetManager.StartDownLoadAllBackGroundChunk();
            }
            SetStatus(DownLoadFlowStatus.End);
        }
        #endregion
        
        #region 更新资源
        public void WaittingConfirmStart()
        {
            Debuger.Log("WaittingConfirmStart");

            AssetManager assetmgr = App.game.assetManager;
            SceneMgr.CloseLoadingWithProgressBar();

            if (assetmgr.HasForceDownLoadRes())
            {
                // Both branches fill slot 0 with the remaining compressed size and slot 1 with the
                // network type, shown as Wi-Fi when it is WIFI. A non-WIFI connection also gets
                // splash_lang[22] appended.
                string[] param = new string[4];
                param[0] = PlatformDefine.splitnumer(assetmgr.RestCompressSizeByDownLoadType(true));
                param[1] = PlatformDefine.nettype;
                if (param[1].Equals("WIFI"))
                {
                    param[1] = "Wi-Fi";
                }
                string msg = PlatformDefine.formatstring(PlatformDefine.splash_lang[12], param);
                if (!PlatformDefine.nettype.Equals("WIFI"))
                {
                    msg += PlatformDefine.splash_lang[22];
                }
                MsgBox.ShowMsgBox(msg, PlatformDefine.splash_lang[11], PlatformDefine.splash_lang[14], DownLoadForceCallBack, true);
            }
            else
            {
                string[] param = new string[4];
                param[0] = PlatformDefine.splitnumer(assetmgr.RestCompressSizeByDownLoadType(false));
                param[1] = PlatformDefine.nettype;
                if (param[1].Equals("WIFI"))
                {
                    param[1] = "Wi-Fi";
                }
                string msg = PlatformDefine.formatstring(PlatformDefine.splash_lang[12], param);
                if (!PlatformDefine.nettype.Equals("WIFI"))
                {
                    msg += PlatformDefine.splash_lang[22];
                }
                MsgBox.ShowMsgBox(msg, PlatformDefine.splash_lang[11], PlatformDefine.splash_lang[15], PlatformDefine.splash_lang[16], ShowBoxDownLoadCallBack);
            }
        }

        public void UpdateResStart()
        {
            Debuger.Log("UpdateResStart");
            AssetManager assetmgr = App.game.assetManager;
            assetmgr.StartDownLoadAllForceChunk();

            // Remaining bytes = total minus already downloaded; e.g. 50000 total with 20000 done
            // gives 30000. Each size is cast to int before the subtraction.
            AllNeedDownLoadBytes = (int)assetmgr.AllCompressSizeByDownLoadType(true) - (int)assetmgr.AlreadyCompressSizeByDownLoadType(true);
        }

        public void UpdateResing()
        {
            AssetManager assetmgr = App.game.assetManager;

            // Once no forced chunks remain, this switches to End, so the next WaitFlow call
            // returns true.
            if (!assetmgr.HasForceDownLoadRes())
            {
                SetStatus(DownLoadFlowStatus.End);
                return;
            }

            // In silent mode the progress title and bar are never updated.
            if (PlatformDefine.silentdownload)
            {
                return;
            }

            // Bytes fetched so far = starting remainder minus current remainder. With 30000 at the
            // start and 12000 left this gives 18000, so the title shows 18000/30000 and the bar is
            // set to 0.6.
            int alreadydownload = AllNeedDownLoadBytes - ((int)assetmgr.AllCompressSizeByDownLoadType(true) - (int)assetmgr.AlreadyCompressSizeByDownLoadType(true));
            string title = PlatformDefine.splash_lang[5];
            title += "(" + PlatformDefine.splitnumer(alreadydownload) + "/";
            title += PlatformDefine.splitnumer(AllNeedDownLoadBytes) + ")";
            SceneMgr.SetLoadingWithProgessBarTitle(title);
            float pernow = (float)alreadydownload / (float)AllNeedDownLoadBytes;
            SceneMgr.SetLoadingWithProgressBarValue(pernow);
        }

        public void UpdateResEnd()
        {
            Debuger.Log("UpdateResEnd");
        }

        public bool Ending()
        {
            return true;
        }
        #endregion
    }
}
