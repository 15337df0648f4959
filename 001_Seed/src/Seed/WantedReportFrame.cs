/*
 * Fills and animates a rank-change report through the view object WantedReport.Instance, and this
 * frame holds only the callbacks and a short timer. Register and UnRegister add and remove the
 * frame under the key "WantedReport". RegisterEvents publishes this object as Instance and hooks
 * two button events, and UnRegisteEvents undoes both. Callers fill the view through SetRank, the
 * SetOther setters and the SetReward setters. When SetRank sees an improved rank, it arms a 0.5
 * second countdown that Update runs down before calling WantedReport.Instance.Play once. Both
 * button handlers send a leave message and start a connection.
 */
using Seed;
using UnityEngine;

namespace Seed
{
    class WantedReportFrame : GUIFrame
    {
        /// <summary>
        /// frame Instance 只用做回调处理，
        /// 不用作数据处理
        /// </summary>
        public static WantedReportFrame Instance = null;

        /// <summary>
        /// Seconds left before Play is called. SetPlayAnim sets it to 0.5 and Update lowers it by
        /// the frame time.
        /// </summary>
        public float fTime;
        /// <summary>
        /// True while a countdown is pending. It is cleared in Start and when the countdown ends,
        /// so each SetPlayAnim leads to at most one Play.
        /// </summary>
        public bool bAnim;
        /// <summary>
        /// With isShow true the frame is also shown right after it is registered.
        /// </summary>
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<WantedReportFrame>("WantedReport");
            if (isShow == true)
                App.game.guiMgr.ShowFrame("WantedReport", false);
        }
        public static void UnRegister()
        {
            App.game.guiMgr.CloseFrame("WantedReport");
            App.game.guiMgr.UnRegisterFrame("WantedReport", false);
        }
        public override void RegisterEvents()
        {
            // Instance is non-null only between RegisterEvents and UnRegisteEvents, and callers
            // reach the setters below through it.
            Instance = this;

            App.game.guiMgr.RegisterEvent("WantedReport_Ensure", WantedReport_Ensure);
            App.game.guiMgr.RegisterEvent("WantedReport_Pick", WantedReport_Pick);
        }
        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("WantedReport_Ensure");
            App.game.guiMgr.UnRegisterEvent("WantedReport_Pick");
        }
        public override void Start()
        {
            base.Start();
            bAnim = false;
        }
        public override void Update()
        {
            base.Update();
            if (bAnim)
            {
                // With fTime 0.5 and about 0.016 s per frame, this branch runs for about 32
                // frames. fTime may end slightly negative, which the else branch resets to 0.
                if (fTime > 0)
                {
                    fTime -= Time.deltaTime;
                }
                else
                {
                    bAnim = false;
                    fTime = 0;
                    // Play fires in the first frame after fTime has reached zero or below, and it
                    // fires once because bAnim is cleared just before.
                    WantedReport.Instance.Play();
                }
            }
        }



        private void WantedReport_Pick(string msg)
        {
            // The pick button acts only once the view reports bClicked, while the ensure button
            // acts unconditionally.
            if (WantedReport.Instance.bClicked)
            {
                MsgWanted.SendLeave();
                ConnectingFrame.StartConnect(string.Empty);
            }
        }

        private void WantedReport_Ensure(string msg)
        {
            MsgWanted.SendLeave();
            ConnectingFrame.StartConnect(string.Empty);
        }

        public void SetPlayAnim()
        {
            fTime = 0.5f;
            bAnim = true;
        }
        public void SetRank(bool isWin, int originRank, int newRank)
        {
            // A positive change means the rank number got smaller. For example, 15 to 12 gives
            // change 3, so item1 shows "+3" and item2 shows "-3".
            int change = originRank - newRank;
            if (change > 0)
            {
                WantedReport.Instance.label1.gameObject.SetActive(true);
                WantedReport.Instance.label2.gameObject.SetActive(false);
                // In the two-entry layout item1 sits at the view's vPos. The other branch puts it
                // at the local origin.
                WantedReport.Instance.item1.transform.localPosition = WantedReport.Instance.vPos;
                WantedReport.Instance.item1.gameObject.SetActive(true);
                WantedReport.Instance.item2.gameObject.SetActive(true);
                // Starts the 0.5 s countdown so Play runs shortly after the view is filled.
                SetPlayAnim();
                WantedReport.Instance.item1.Rank2.gameObject.SetActive(false);
                WantedReport.Instance.item1.Icon2.gameObject.SetActive(false);
                WantedReport.Instance.item1.RankChange.gameObject.SetActive(true);
                WantedReport.Instance.item1.RankChange.text = "+" + change.ToString();
                WantedReport.Instance.item2.RankChange.text = "-" + change.ToString();
                WantedReport.Instance.item1.Rank.text = App.game.multiLangMgr.GetText(700468, new string[] { newRank.ToString() });
                WantedReport.Instance.item2.Rank.text = App.game.multiLangMgr.GetText(700469, new string[] { originRank.ToString() });

                WantedReport.Instance.item1.HeadIcon.spriteName = CommonTools.GetHeadIcon(App.game.localUserData.Career);
                WantedReport.Instance.item1.NickName.text = App.game.localUserData.Nickname;
            }
            else
            {
                // A change of zero or less shows only item1 with no countdown, and isWin picks
                // which of the two labels is visible.
                if (isWin)
                {
                    WantedReport.Instance.label1.gameObject.SetActive(true);
                    WantedReport.Instance.label2.gameObject.SetActive(false);
                }
                else
                {
                    WantedReport.Instance.label1.gameObject.SetActive(false);
                    WantedReport.Instance.label2.gameObject.SetActive(true);
                }
                WantedReport.Instance.item1.transform.localPosition = new Vector3(0, 0, 0);
                WantedReport.Instance.item1.gameObject.SetActive(true);
                WantedReport.Instance.item2.gameObject.SetActive(false);
                WantedReport.Instance.item1.RankChange.gameObject.SetActive(false);
                WantedReport.Instance.item1.Rank.gameObject.SetActive(false);
                WantedReport.Instance.item1.Rank2.gameObject.SetActive(true);
                WantedReport.Instance.item1.Icon.gameObject.SetActive(false);
                WantedReport.Instance.item1.Icon2.gameObject.SetActive(true);
                WantedReport.Instance.item1.HeadIcon.spriteName = CommonTools.GetHeadIcon(App.game.localUserData.Career);
                WantedReport.Instance.item1.NickName.text = App.game.localUserData.Nickname;
            }
            // OnStart runs after either layout has been set.
            WantedReport.Instance.OnStart();
        }
        public void SetOtherHead(int career)
        {
            WantedReport.Instance.item2.HeadIcon.spriteName = CommonTools.GetHeadIcon(career);
        }
        public void SetOtherName(string name)
        {
            WantedReport.Instance.item2.NickName.text = name;
        }
        public void SetOtherVip(int vip)
        {
            // A vip of 0 or less adds nothing. Otherwise, for example, vip 3 instantiates
            // "fx_ui_vip3" under item2's VipTrans at zero local position and unit scale.
            if (vip > 0)
            {
                GameObject go = App.game.resMgr.Instantiate("fx_ui_vip" + vip, false) as GameObject;
                if (go != null)
                {
                    go.transform.parent = WantedReport.Instance.item2.VipTrans;
                    go.transform.localPosition = new Vector3(0, 0, 0);
                    go.transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }

        public void SetRewardCoin(int value)
        {
            // Both reward setters write into item1's prop labels as plain integer text.
            WantedReport.Instance.item1.prop1.text = value.ToString();
        }
        public void SetRewardDenouce(int value)
        {
            WantedReport.Instance.item1.prop2.text = value.ToString();
        }
    }
}
