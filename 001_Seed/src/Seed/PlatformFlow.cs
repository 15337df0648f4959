/*
 * Starts the native platform layer and holds the flow until the platform reports that init has
 * finished. The constructor registers the finish callback and makes sure a persistent "platform"
 * object carrying PlatformHelper exists. EnterFlow asks the platform to init and starts local push
 * handling. The callback then sets the completion flag and copies optional settings from the
 * reply.
 */
using UnityEngine;
using Boomlagoon.JSON;

namespace Seed
{
	class PlatformFlow : SeedFlow
	{
        public bool isPlatformInitFinishied;

        public PlatformFlow()
        {
            // This is registered in the constructor, so the handler is in place before EnterFlow
            // sends the init call.
            PlatformHelper.RegisterFunc(PLATFORM_CALLBACK_FUN.INITFINISHED, PlatforInitFinished);
            if (GameObject.Find("platform") == null)
            {
                Debuger.Log("Create EmptyGameObject PlatformHelper");
                GameObject platform = new GameObject();
                platform.name = "platform";
                platform.AddComponent<PlatformHelper>();
                UnityEngine.Object.DontDestroyOnLoad(platform);
                Main.UnDestoryedObjects.Add(platform);
            }
        }

        public override void EnterFlow()
		{
            Debuger.Log("PlatformFlow Enter Flow");
            // Once init has finished, entering again skips the init call and the push setup.
            if (isPlatformInitFinishied)
            {
                return;
            }

            PlatformHelper.call("init");

            App.game.localPushMgr.StartRun();
            App.game.localPushMgr.Pause(false);
		}

		public override bool WaitFlow()
		{
			return isPlatformInitFinishied;
		}

        public void PlatforInitFinished(JSONObject obj)
        {
            isPlatformInitFinishied = true;

            if (obj.ContainsKey("show_usercenter"))
            {
                PlatformDefine.show_usercenter = obj.GetBoolean("show_usercenter");

            }

            if (obj.ContainsKey("backlogin_button_title"))
            {
                var backlogin_button_title = obj.GetString("backlogin_button_title");
                // An empty title is ignored, so the current value is kept.
                if (!string.IsNullOrEmpty(backlogin_button_title))
                    PlatformDefine.Setting_ChangeAccountTitle = obj.GetString("backlogin_button_title");

            }
            if (obj.ContainsKey("formatstr1"))
            {
                var formatstr1 = obj.GetString("formatstr1");
                if (!string.IsNullOrEmpty(formatstr1))
                    PlatformDefine.formatstr1 = obj.GetString("formatstr1");

            }
        }

	}
}
