/*
 * Shows an announcement page in a web view laid over the "Announcement" frame's widget. Start
 * builds the request URL from the platform and OS type, and AddMsg attaches a WebView sized from
 * the widget and the GUI camera size. Both close events close the frame and unregister it.
 */
namespace Seed
{
    internal class AnnouncementFrame : GUIFrame
    {
        private string str;
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null whenever the frame's
        /// events are not registered.
        /// </summary>
        public static AnnouncementFrame Instance = null;
        /// <summary>
        /// When non-empty, these replace the platform ID and OS type that Start otherwise puts in
        /// the URL, so they must be set before Start runs.
        /// </summary>
        public string Announcement_platform = string.Empty;
        public string Announcement_ostype = string.Empty;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<AnnouncementFrame>("Announcement");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("Announcement", false);
            }
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Announcement_ClickBg", new GUIMgr.ButtonEvent(this.Announcement_ClickBg));
            App.game.guiMgr.RegisterEvent("Announcement_Close", new GUIMgr.ButtonEvent(this.Announcement_Close));
            App.game.guiMgr.RegisterCloseEvent("Announcement", new GUIMgr.ButtonEvent(this.Announcement_Close));
        }

        private void Announcement_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Announcement");
            UnRegister();
        }

        private void Announcement_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("Announcement");
            UnRegister();
        }

        public void AddMsg(string content)
        {
            // A WebView is added only when the object has none, so a later call keeps the existing
            // view and its URL.
            if (Announcement.Instance.WebObj.GetComponent<WebView>() == null)
            {
                WebView webView = Announcement.Instance.WebObj.AddComponent<WebView>();
                if (webView != null)
                {
                    webView.Url = content;
                    // The scale grows as CameraSize drops below 1, with larger multipliers for
                    // smaller sizes; for example, CameraSize 0.75 takes the 0.8 branch, giving 1 +
                    // 0.25 * 1.3 = 1.325, while sizes above 0.9 keep 1 + (1 - size).
                    float rawscal = 1.0f + (1 - App.game.guiMgr.CameraSize);
					if (App.game.guiMgr.CameraSize <= 0.5f)
						rawscal = 1.0f + (1 - App.game.guiMgr.CameraSize) * 2.0f;
					else if (App.game.guiMgr.CameraSize <= 0.6f)
						rawscal = 1.0f + (1 - App.game.guiMgr.CameraSize) * 1.6f;
					else if (App.game.guiMgr.CameraSize <= 0.7f)
						rawscal = 1.0f + (1 - App.game.guiMgr.CameraSize) * 1.5f;
					else if (App.game.guiMgr.CameraSize <= 0.8f)
						rawscal = 1.0f + (1 - App.game.guiMgr.CameraSize) * 1.3f;
					else if (App.game.guiMgr.CameraSize <= 0.9f)
						rawscal = 1.0f + (1 - App.game.guiMgr.CameraSize) * 1.2f;
                    // Equal left and right margins centre the scaled widget; for example, screen
                    // width 1280, widget width 800 and scale 1.0 give 240 on each side. The top is
                    // offset from the screen centre by the widget's local y, and the bottom takes
                    // the remaining height.
                    webView.left = (int)((UnityEngine.Screen.width - Announcement.Instance.widget.width * rawscal) / 2);
                    webView.right = webView.left;
                    webView.top = (int)(UnityEngine.Screen.height / 2 - (int)Announcement.Instance.widget.gameObject.transform.localPosition.y - Announcement.Instance.widget.height * rawscal / 2) ;
                    webView.bottom = (int)(UnityEngine.Screen.height - (webView.top + Announcement.Instance.widget.height * rawscal));
                }
            }
        }

        public override void Start()
        {
            base.Start();

            string ostype = "0";
            string platform = PlatformDefine.getPlatformID().ToString();
            // The OS type is "2" unless Announcement_ostype is non-empty.
            ostype = "2";
            if (!string.IsNullOrEmpty(this.Announcement_platform))
            {
                platform = this.Announcement_platform;
            }
            if (!string.IsNullOrEmpty(this.Announcement_ostype))
            {
                ostype = this.Announcement_ostype;
            }

            string url = SysDef.HTTP_ANNOUNCEMENT_URL + "?platform=" + platform + "&osType=" + ostype;

            Debuger.Log("Announcement URL : " + url);
            AddMsg(url);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Announcement_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Announcement_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Announcement");
        }

        public override void Update()
        {
            base.Update();
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Announcement", false);
        }
    }
}
