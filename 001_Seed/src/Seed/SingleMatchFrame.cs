/*
 * Runs the single-player PVP matchmaking window. Start shows the player's league, the next
 * league's threshold, and how far the score has progressed toward it, and Update counts up the
 * time spent matching. league must be set before Start, because it serves both as the key for the
 * league lookup and as the displayed score. Cancel sends a stop-matching request and unregisters
 * the frame type.
 */
using UnityEngine;

namespace Seed
{
    class SingleMatchFrame : GUIFrame
    {
        /// <summary>
        /// Elapsed matching time in seconds. It only grows while matching is true.
        /// </summary>
        float matchtime;
        public bool matching = true;
        public int league;

        public static SingleMatchFrame Instance = null;
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<SingleMatchFrame>("SingleMatch");
            // When isopen is true, the frame is shown right after it is registered.
            if (isopen)
            {
                App.game.guiMgr.ShowFrame("SingleMatch");
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SingleMatch");
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SingleMatch_Cancel", new GUIMgr.ButtonEvent(SingleMatch_Cancel));
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SingleMatch_Cancel");
        }

        public override void Start()
        {
            base.Start();

            // league is passed to GetLeagueInfo and is also shown as the score text. Nothing is
            // filled in when no league info comes back.
            s_league_info.s_league_info_data config1 = CommonTools.GetLeagueInfo(league);
            if (config1 != null)
            {
                SingleMatch.Instance.LeagueLevel.text = App.game.multiLangMgr.GetText(config1.name);
                SingleMatch.Instance.LeagueScore.text = league.ToString();

                SingleMatch.Instance.League1.FindChild("action/bg").GetComponent<UISprite>().spriteName = config1.icon;
                SingleMatch.Instance.League1.FindChild("label").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(config1.name);
                SingleMatch.Instance.League1.FindChild("num/label").GetComponent<UILabel>().text = config1.integralMin + App.game.multiLangMgr.GetText("score");
                // When a higher league id exists, it is shown as the next target. Otherwise the
                // player is in the last league.
                if (config1.id < s_league_info.GetDataCount())//距离下一个时
                {
                    s_league_info.s_league_info_data config2 = s_league_info.GetDataById(config1.id + 1);
                    if (config2 != null)
                    {
                        SingleMatch.Instance.League2.FindChild("action/bg").GetComponent<UISprite>().spriteName = config2.icon;
                        SingleMatch.Instance.League2.FindChild("label").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText(config2.name);
                        SingleMatch.Instance.League2.FindChild("num/label").GetComponent<UILabel>().text = config2.integralMin + App.game.multiLangMgr.GetText("score");

                        // Progress is the score divided by the next league's minimum: a score of
                        // 1200 against a minimum of 1500 fills 0.8.
                        SingleMatch.Instance.LeagueProcess.fillAmount = ((float)league)/((float)config2.integralMin);
                    }
                }
                else
                {
                    // In the last league the second badge is hidden, the first badge moves to x
                    // 70, and its dot and score threshold are hidden.
                    SingleMatch.Instance.League2.gameObject.SetActive(false);

                    SingleMatch.Instance.League1.localPosition = new Vector3(70, 0, 0);
                    SingleMatch.Instance.League1.FindChild("dot").gameObject.SetActive(false);
                    SingleMatch.Instance.League1.FindChild("num").gameObject.SetActive(false);
                }
            }
        }

        public override void Update()
        {
            base.Update();
            if (matching)
            {
                matchtime += Time.deltaTime;
                // Fractions of a second are truncated before formatting, so 65.9 seconds is shown
                // as 65.
                string timestr = CommonTools.FormatTime((int)matchtime);
                SingleMatch.Instance.MatchTime.text = timestr;
            }
        }

        void SingleMatch_Cancel(string msg)
        {
            // Sends SendSingleStartMatch(false, false) and unregisters the frame type.
            MsgPVP.SendSingleStartMatch(false, false);
            UnRegister();
        }
    }
}
