/*
 * Decides when to show a prompt that opens a platform-specific page, and handles that prompt's two
 * buttons. RefreshComment is the entry point: a saved checkbox setting blocks it entirely, and
 * guide requests always show the prompt. System requests show it only outside a three-day
 * cooldown, past a main-task threshold, and when one of two static quality flags was set
 * beforehand through the setters. The last showing is saved in PlayerPrefs, and closing the prompt
 * clears both flags.
 */
using System;
using System.Text;

namespace Seed
{
    public enum CommentType
    {
        system = 0,
        guide = 1
    }

    class CommentFrame : GUIFrame
    {
        /// <summary>
        /// Static, so the flags outlive the frame; they stay set until Close runs.
        /// </summary>
        private static bool Petqualitygreaterthan5 = false;
        private static bool Treasurequalitygreaterthan3 = false;
        private static string checkkey = "commentcheck";

        private static string timekey = "commenttime";

        public static void SetPetqualitygreaterthan5(bool isgreaterthan5)
        {
            Petqualitygreaterthan5 = isgreaterthan5;
        }

        public static void SetTreasurequalitygreaterthan3(bool isgreaterthan3)
        {
            Treasurequalitygreaterthan3 = isgreaterthan3;
        }

        public override void RegisterEvents()
        {
            App.game.guiMgr.RegisterEvent("Common_openurl", OpenURL);
            App.game.guiMgr.RegisterEvent("Comment_close", Close);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("Common_openurl");
            App.game.guiMgr.UnRegisterEvent("Comment_close");
        }

        public override void Start()
        {

        }

        public static void RefreshComment(CommentType type)
        {
            if (check_checkbox())
            {
                return;
            }

            if (type == CommentType.system)
            {
                if(check_time())
                {
                    return;
                }
                // System prompts wait until the main task ID reaches the number in config row
                // 50032.
                if (TaskMgr.Instance.getMainTaskID()<System.Convert.ToInt32(s_config_info.GetDataById(50032).number))
                {
                    return;
                }
                // When both flags are set, one showing covers both. Time is recorded only for
                // system showings, so guide showings do not start the cooldown.
                if (Petqualitygreaterthan5)
                {
                    ShowUI();
                    record_time();
                    return;
                }
                if (Treasurequalitygreaterthan3)
                {
                    ShowUI(); 
                    record_time();
                    return;
                }
            }
            if (type == CommentType.guide)
            {
                ShowUI();
            }
        }

        public static void ShowUI()
        {
                App.game.guiMgr.RegisterFrame<CommentFrame>("Commentgame");
                App.game.guiMgr.ShowFrame("Commentgame");
        }

        static void record_time()
        {
            // Stored as year.month.day without zero padding; check_time reads parts 1 and 2 of
            // this dot-split string.
            UnityEngine.PlayerPrefs.SetString(timekey, System.DateTime.Now.Year.ToString() + "." + System.DateTime.Now.Month.ToString() + "." + System.DateTime.Now.Day.ToString());
        }

        private static bool check_checkbox()
        {
            // Anything other than the exact string true, including a missing key, lets the prompt
            // through.
            if (UnityEngine.PlayerPrefs.GetString(checkkey) == "true")
            {
                return true;
            }
            return false;
        }

        private static bool check_time()
        {
            if (UnityEngine.PlayerPrefs.HasKey(timekey))
            {
                // Only the month and day fields are compared. In the same month, a saved day 10
                // blocks the prompt on days 10 to 12 because the difference stays below 3, and any
                // change of month ends the cooldown.
                if (UnityEngine.PlayerPrefs.GetString(timekey).Split('.')[1] == System.Convert.ToString(System.DateTime.Now.Month))
                {
                    if (System.Convert.ToInt32(System.DateTime.Now.Day) - System.Convert.ToInt32(UnityEngine.PlayerPrefs.GetString(timekey).Split('.')[2]) < 3)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private void OpenURL(string msg)
        {
            // The page text is taken from the multi-language table for each platform, with a fixed
            // fallback for all other platforms.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                UnityEngine.Application.OpenURL(App.game.multiLangMgr.GetText(10000189));
            }
            else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                UnityEngine.Application.OpenURL(App.game.multiLangMgr.GetText(21000128));
            }
            else
            {
                UnityEngine.Application.OpenURL("https://www.baidu.com");
            }
        }

        private void Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Commentgame");
            App.game.guiMgr.UnRegisterFrame("Commentgame", false);
            Petqualitygreaterthan5 = false;
            Treasurequalitygreaterthan3 = false;
        }
    }
}
