/*
 * Shows enter and cancel buttons that float over a world position and, on enter, joins a room.
 * Callers set the static type, roomID, mapID and parentPosition before showing the frame, since
 * the handlers and LateUpdate read them directly. Register adds the frame under "PortalDoor", and
 * RegisterEvents binds both button events and sets Instance. Start caches the camera, the screen
 * size and the button objects owned by PortalDoor.Instance. LateUpdate moves the buttons each
 * frame, and either button closes and unregisters the frame.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Seed
{
	internal class PortalDoorFrame : GUIFrame
	{
		private Camera uiCamera;

		private Vector2 ScreenSize;

		private Vector2 ScreenBorder;
        public static int type;
		private GameObject buttonEnter;

		private GameObject buttonCancle;

        public static PortalDoorFrame Instance;

        public static int roomID = 0;
		public static int mapID = 0;
		public static int masterID = 0;
		public static Vector3 parentPosition = Vector3.zero;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PortalDoorFrame>("PortalDoor");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PortalDoor", false);
        }
		public override void RegisterEvents()
		{
            Instance = this;
            App.game.guiMgr.RegisterEvent("PortalDoor_enter", PortalDoor_enter);
            App.game.guiMgr.RegisterEvent("PortalDoor_cancle",PortalDoor_cancle);
		}

		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("PortalDoor_enter");
			App.game.guiMgr.UnRegisterEvent("PortalDoor_cancle");
            Instance = null;
		}

		/// <summary>
		/// Divisor for screen-point coordinates; it becomes 2 on a retina pad so points match the
		/// halved ScreenSize.
		/// </summary>
		private float CountScreen = 1f;

		public override void Start()
		{
			base.Start();
			this.uiCamera = App.game.sceneMgr.sceneCamera.MainCamera;
			this.ScreenSize = new Vector2((float)Screen.width, (float)Screen.height);
			if (CommonTools.IsRetinaPad())
			{
				// Halving the size here and setting CountScreen to 2 keeps the pixel positions
				// from WorldToScreenPoint on the same scale in LateUpdate.
				this.ScreenSize /= 2f;
				this.CountScreen = 2f;
			}
			this.ScreenBorder = this.ScreenSize * 0.9f;
			this.buttonEnter = PortalDoor.Instance.buttonEnter;
			this.buttonCancle = PortalDoor.Instance.buttonCancle;
		}

		public override void LateUpdate()
		{
			base.LateUpdate();
			// Anchors the buttons two world units above the tracked position.
			Vector3 b = PortalDoorFrame.parentPosition + new Vector3(0f, 2f, 0f);
			Vector3 vector = this.uiCamera.WorldToScreenPoint(b);
			// Converts the screen pixel into an offset from the screen centre and scales it by the
			// camera size. For example, on a 1024x768 screen the point (612, 484) becomes (100,
			// 100). The enter button then sits 60 units above the cancel button.
			vector /= this.CountScreen;
			vector.x -= this.ScreenSize.x / 2f;
			vector.y -= this.ScreenSize.y / 2f;
			this.buttonCancle.transform.localPosition = vector * App.game.guiMgr.CameraSize;
			this.buttonEnter.transform.localPosition = this.buttonCancle.transform.localPosition + new Vector3(0f, 60f, 0f);
		}

		private void PortalDoor_enter(string msg)
		{
            // RevengeBoss rooms are joined through MsgCounterpart with no level check. Every other
            // type reads open_level from its activity JSON and joins only when the player's level
            // is at least that. When the JSON is empty, bActive stays false and the tip reports
            // level 0.
            switch((gift.ActivityType)type)
            {
                case gift.ActivityType.RevengeBoss:
                    MsgCounterpart.JoinRoom(roomID);
                    break;
                default:
                    bool bActive = false;
                    int open_level = 0;
                    string jasonAry = MsgActivities.getJasonAryByType(type,0);
                    if (!string.IsNullOrEmpty(jasonAry))
                    {
                        Boomlagoon.JSON.JSONObject jason = Boomlagoon.JSON.JSONObject.Parse(jasonAry);
                        open_level = (int)jason.GetNumberOrStr("open_level");
                        bActive = App.game.localUserData.Level >= open_level;

                    }
                    if (bActive)
                    {
                        MsgTeam.JoinRoom(roomID, (gift.ActivityType)type, mapID);
                    }
                    else
                    {
                        ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(21000372, new string[] { open_level.ToString() }));
                    }
                    break;
            }
            // TeamMgr is updated and the frame closed whether or not the join was sent.
            TeamMgr.Instance.Type = type;
			TeamMgr.Instance.RoomID = roomID;
			TeamMgr.Instance.MapID = mapID;
			App.game.guiMgr.CloseFrame("PortalDoor");
            UnRegister();
		}

		private void PortalDoor_cancle(string msg)
		{
			App.game.guiMgr.CloseFrame("PortalDoor");
            UnRegister();
		}
	}
}
