/*
 * Startup step that cancels pending local push messages, hides the loading bar and plays CG.mp4
 * full screen; WaitFlow returns true at once, so the sequence moves on at the next update.
 */
using UnityEngine;

namespace Seed
{
    class CGFlow : SeedFlow
    {
        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : CGFlow");
            //取消本地推送
            if (App.game.localPushMgr != null)
            {
                App.game.localPushMgr.CancelAllLocalPushMsg();
            }
            //播放CG
            Debuger.Log("BEGIN TO PLAY CG");

            Debuger.Log("CGFLOW - OTHER");

            SceneMgr.CloseLoadingWithProgressBar();
            Handheld.PlayFullScreenMovie("CG.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        public override bool WaitFlow()
        {
            return true;
        }
    }
}
