/*
 * Shows the cup (league score) result after a PVP match. Init runs once from Start and reads
 * currentcups and rewardcups, so both must be set before the frame starts. It finds the league for
 * currentcups, fills the three cup slots of the PVPCupsReport view with neighbouring leagues, and
 * animates a progress bar from the old score to the new one. The bar runs from 0 to 2: 1 marks the
 * threshold of the second slot's league and 2 the threshold of the third. Confirming sends a
 * leave-room message, then closes and unregisters the frame.
 */
using UnityEngine;

namespace Seed
{
    internal class PVPCupsReportFrame : GUIFrame
    {
        /// <summary>
        /// Points at the live frame between RegisterEvents and UnRegisteEvents; Init calls
        /// SetProcess through it.
        /// </summary>
        public static PVPCupsReportFrame Instance = null;

        /// <summary>
        /// Score before the match; Init uses it to pick the league and the starting point of the
        /// bar.
        /// </summary>
        public int currentcups;

        /// <summary>
        /// Change from this match. It is added to currentcups to get the bar's target; a negative
        /// value can move the target below the current league.
        /// </summary>
        public int rewardcups;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame <PVPCupsReportFrame>("PVPCupsReport");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PVPCupsReport", false);
        }

        public override void RegisterEvents()
        {
            PVPCupsReportFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("PVPCupsReport_Ensure", new GUIMgr.ButtonEvent(this.PVPCupsReport_Ensure));
        }

        public override void UnRegisteEvents()
        {
            PVPCupsReportFrame.Instance = null;
            App.game.guiMgr.UnRegisterEvent("PVPCupsReport_Ensure");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PVPCupsReport");
            // Closing only hides the view; UnRegister then drops the registration under the same
            // name.
            PVPCupsReportFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
            // Init reads the cup fields only here, so later changes to them are not shown.
            this.Init();
        }

        public override void Update()
        {
            base.Update();
        }

        private void Init()
        {
            // Four cases follow: top league, lowest league, any other league, and no league found.
            s_league_info.s_league_info_data leagueInfo = CommonTools.GetLeagueInfo(this.currentcups);
            // The last league's id equals the row count. Only the middle slot is shown, with the
            // league's minimum score, and the progress bar is hidden.
            if (leagueInfo != null && leagueInfo.id == s_league_info.GetDataCount())
            {
                ((UnityEngine.Component)PVPCupsReport.Instance.Cups[0]).gameObject.SetActive(false);
                ((UnityEngine.Component)PVPCupsReport.Instance.Cups[2]).gameObject.SetActive(false);
                ((UnityEngine.Component)((UnityEngine.Component)PVPCupsReport.Instance.Cups[1]).transform.FindChild("process")).gameObject.SetActive(false);
                ((UnityEngine.Component)((UnityEngine.Component)PVPCupsReport.Instance.Cups[1]).transform.FindChild("action/bg")).GetComponent<UISprite>().spriteName = leagueInfo.icon;
                ((UnityEngine.Component)((UnityEngine.Component)PVPCupsReport.Instance.Cups[1]).transform.FindChild("label")).GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(leagueInfo.name, null);
                ((UnityEngine.Component)((UnityEngine.Component)PVPCupsReport.Instance.Cups[1]).transform.FindChild("num/label")).GetComponent<UILabel>().text = leagueInfo.integralMin.ToString() + App.game.multiLangMgr.GetText("score", null);
            }
            else if (leagueInfo != null)
            {
                // Lowest league: the slots show leagues 1, 2 and 3, and 0 on the bar means zero
                // cups.
                if (leagueInfo.id == 1)
                {
                    for (int i = 1; i < 4; i++)
                    {
                        s_league_info.s_league_info_data dataById = s_league_info.GetDataById(i);
                        PVPCupsReport.Instance.Cups[i - 1].icon.spriteName = dataById.icon;
                        // Stores the lit and dark sprite names on the same slot whose icon was
                        // just set.
                        this.SetCupsIcon(i - 1, dataById.icon, dataById.darkIcon);
                        PVPCupsReport.Instance.Cups[i - 1].name.text = App.game.multiLangMgr.GetText(dataById.name, null);
                        PVPCupsReport.Instance.Cups[i - 1].num.text = dataById.integralMin.ToString();
                    }
                    // Start point is the fraction of league 2's minimum. For example, 50 cups
                    // against a minimum of 100 gives 0.5.
                    float fromProcess = (float)this.currentcups * 1f / (float)s_league_info.GetDataById(2).integralMin;
                    float toProcess = 0f;
                    // A total of zero or less pins the target at the start of the bar.
                    if (this.currentcups + this.rewardcups <= 0)
                    {
                        toProcess = 0f;
                    }
                    else if (this.currentcups + this.rewardcups >= s_league_info.GetDataById(2).integralMin)
                    {
                        // Past league 2, the target is 1 plus the fraction between the league 2
                        // and league 3 minimums, capped at 2. For example, with minimums 100 and
                        // 300, a total of 130 gives 1.15.
                        toProcess = 1f + (float)(this.currentcups + this.rewardcups - s_league_info.GetDataById(2).integralMin) * 1f / (float)(s_league_info.GetDataById(3).integralMin - s_league_info.GetDataById(2).integralMin);
                        if (toProcess > 2f)
                        {
                            toProcess = 2f;
                        }
                    }
                    else
                    {
                        // Still inside league 1, the fraction is taken against league 1's
                        // integralMax rather than league 2's minimum.
                        toProcess = (float)(this.currentcups + this.rewardcups) * 1f / (float)leagueInfo.integralMax;
                    }
                    PVPCupsReportFrame.Instance.SetProcess(fromProcess, toProcess);
                }
                else
                {
                    // Other leagues: the slots show the previous, current and next league, so the
                    // slot index is j - (id - 1). For id 4, leagues 3, 4 and 5 go into slots 0, 1
                    // and 2.
                    for (int j = leagueInfo.id - 1; j < leagueInfo.id - 1 + 3; j++)
                    {
                        s_league_info.s_league_info_data dataById = s_league_info.GetDataById(j);
                        PVPCupsReport.Instance.Cups[j - (leagueInfo.id - 1)].icon.spriteName = dataById.icon;
                        this.SetCupsIcon(j - (leagueInfo.id - 1), dataById.icon, dataById.darkIcon);
                        PVPCupsReport.Instance.Cups[j - (leagueInfo.id - 1)].name.text = App.game.multiLangMgr.GetText(dataById.name, null);
                        PVPCupsReport.Instance.Cups[j - (leagueInfo.id - 1)].num.text = dataById.integralMin.ToString();
                    }
                    // Start point is 1 plus progress inside the current league toward the next
                    // league's minimum. For example, minimums 300 and 600 with 450 cups give 1.5.
                    float fromProcess = 1f + (float)(this.currentcups - leagueInfo.integralMin) * 1f / (float)(s_league_info.GetDataById(leagueInfo.id + 1).integralMin - leagueInfo.integralMin);
                    float toProcess = 0f;
                    // Dropping below the current league puts the target in 0..1, measured from the
                    // previous league's minimum up to the current one.
                    if (this.currentcups + this.rewardcups < leagueInfo.integralMin)
                    {
                        toProcess = (float)(this.currentcups + this.rewardcups - s_league_info.GetDataById(leagueInfo.id - 1).integralMin) * 1f / (float)(leagueInfo.integralMin - s_league_info.GetDataById(leagueInfo.id - 1).integralMin);
                    }
                    else if (this.currentcups + this.rewardcups > leagueInfo.integralMax)
                    {
                        // Going above the current league's maximum fills the bar to the third
                        // slot.
                        toProcess = 2f;
                    }
                    else
                    {
                        // Staying in the league gives the same formula as the start point, applied
                        // to the new total.
                        toProcess = 1f + (float)(this.currentcups + this.rewardcups - leagueInfo.integralMin) * 1f / (float)(s_league_info.GetDataById(leagueInfo.id + 1).integralMin - leagueInfo.integralMin);
                    }
                    PVPCupsReportFrame.Instance.SetProcess(fromProcess, toProcess);
                }
            }
            else
            {
                // No league matched: the slots show the last three leagues, indexed k - (count -
                // 2).
                int dataCount = s_league_info.GetDataCount();
                for (int k = dataCount - 2; k <= dataCount; k++)
                {
                    s_league_info.s_league_info_data dataById = s_league_info.GetDataById(k);
                    PVPCupsReport.Instance.Cups[k - (dataCount - 2)].icon.spriteName = dataById.icon;
                    this.SetCupsIcon(k - (dataCount - 2), dataById.icon, dataById.darkIcon);
                    PVPCupsReport.Instance.Cups[k - (dataCount - 2)].name.text = App.game.multiLangMgr.GetText(dataById.name, null);
                    PVPCupsReport.Instance.Cups[k - (dataCount - 2)].num.text = dataById.integralMin.ToString();
                }
                // The bar is set only when the total falls below the last league's minimum. It
                // then animates down from 2 to a point between the last two minimums; otherwise
                // SetProcess is not called.
                if (this.currentcups + this.rewardcups < s_league_info.GetDataById(dataCount).integralMin)
                {
                    float fromValue = 2f;
                    float toValue = 1f + (float)(this.currentcups + this.rewardcups - s_league_info.GetDataById(dataCount - 1).integralMin) * 1f / (float)(s_league_info.GetDataById(dataCount).integralMin - s_league_info.GetDataById(dataCount - 1).integralMin);
                    PVPCupsReportFrame.Instance.SetProcess(fromValue, toValue);
                }
            }
        }

        private void PVPCupsReport_Ensure(string msg)
        {
            // The leave-room message is sent before the frame closes.
            MsgPVP.SendLeaveRoom();
            this.CloseDialog();
        }

        public void SetRewardDenounce(int num)
        {
            PVPCupsReport.Instance.RewardCoin.text = App.game.multiLangMgr.GetText("denouce", null) + ":" + num.ToString();
        }

        public void SetTotalCups(int num)
        {
            PVPCupsReport.Instance.TotalCups.text = App.game.multiLangMgr.GetText("score", null) + ":" + num.ToString();
        }

        /// <summary>
        /// id is a slot index (0 to 2 when called from Init), not a league id.
        /// </summary>
        public void SetCupsIcon(int id, string lightIcon, string grayIcon)
        {
            PVPCupsReport.Instance.Cups[id].iconGetupSprite = lightIcon;
            PVPCupsReport.Instance.Cups[id].iconUnGetupSprite = grayIcon;
        }

        /// <summary>
        /// Forwards the start and target positions, both on the same 0 to 2 scale, to the view.
        /// </summary>
        public void SetProcess(float fromValue, float toValue)
        {
            PVPCupsReport.Instance.SetTotalProcess(fromValue, toValue);
        }
    }
}
