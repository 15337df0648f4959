/*
 * Each Update handles the Android back key and converts the first touch into click, drag or cancel
 * actions, then has actionMgr execute them. Back either calls the GUI manager's current close
 * callback or asks the platform to go back. Separate parsers turn the left mouse button into the
 * same actions and turn WASD and skill keys into joystick positions and GUI events.
 */
using System;
using UnityEngine;

namespace Seed
{
	internal class InputMgr
	{
		public InputActionMgr  actionMgr;
		public Camera          mainCamera;
		/// <summary>
		/// True between a left-button press and release in ParseMouseInput; while set, a drag
		/// action is produced on every call.
		/// </summary>
		public bool            isMouseButtonLDown;
		
		public InputMgr()
		{
			actionMgr = new InputActionMgr();
		}
		
		public void Start()
		{
		}
		
		public void Shutdown()
		{
		}
		
		public void Update()
		{
			// Parsing runs before Execute, so actions from this frame are processed in the same
			// frame.
			ParseMobileInput();
			
			actionMgr.Execute();
		}

		/// <summary>
		/// 解析手机input
		/// </summary>
		void ParseMobileInput()
		{
			if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
			{
				Debuger.LogError("1");
                // The close callback is used only when the current ID still names a registered
                // frame and no guide is running; it receives an empty string.
                if (App.game.guiMgr.CurFrameId != null && App.game.guiMgr.getFrame(App.game.guiMgr.CurFrameId) != null && App.game.guiMgr.Fun_Close != null && !App.game.guideMgr.isGuiding())
                {
					Debuger.LogError("2"+App.game.guiMgr.CurFrameId);
                    App.game.guiMgr.Fun_Close(string.Empty);
                }
                else
                {
					Debuger.LogError("3");
                    PlatformHelper.call("back");
                }

			}
			
			// Only the first touch is read. A touch lifted (Ended) or cancelled releases; Stationary
			// produces no action.
			if(Input.touchCount >= 1)
			{
				Touch touch = Input.touches[0];
				
				if(touch.phase == TouchPhase.Began)
				{
					InputOnePointClickAction action = new InputOnePointClickAction();
					action.screenPos = touch.position;
					actionMgr.AddInputAction(action);
				}
				else if(touch.phase == TouchPhase.Moved)
				{
					InputOnePointDaggleAction action = new InputOnePointDaggleAction();
					action.screenPos = touch.position;
					action.screenDeltaPos = touch.deltaPosition;
					actionMgr.AddInputAction(action);
				}
				else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
				{
					InputOnePointCanceledAction action = new InputOnePointCanceledAction();
					action.screenPos = touch.position;
					actionMgr.AddInputAction(action);
				}
			}
			
			
		}
		/// <summary>
		/// 解析鼠标的input
		/// </summary>
		void ParseMouseInput()
		{
			if(mainCamera == null)
			{
				return;
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				InputOnePointClickAction action = new InputOnePointClickAction();
				action.screenPos = Input.mousePosition;
				actionMgr.AddInputAction(action);
				
				isMouseButtonLDown = true;
				mouseDaggleDeltaPos = Input.mousePosition;
			}
			else if(Input.GetMouseButtonUp(0))
			{
				InputOnePointCanceledAction action = new InputOnePointCanceledAction();
				action.screenPos = Input.mousePosition;
				actionMgr.AddInputAction(action);
				
				isMouseButtonLDown = false;
			}
			
			if(isMouseButtonLDown)
			{
				InputOnePointDaggleAction action = new InputOnePointDaggleAction();
				action.screenPos = Input.mousePosition;
				action.screenDeltaPos = Input.mousePosition - mouseDaggleDeltaPos;
				actionMgr.AddInputAction(action);
				
				mouseDaggleDeltaPos = Input.mousePosition;
			}
		}
		/// <summary>
		/// 解析键盘的的input
		/// </summary>
		private void ParseKeyInput()
		{
			if (App.game.guiMgr == null)
				return;
			if(UIJoystick.Instance != null){
				Vector2 up = Vector2.zero;
				Vector2 left = Vector2.zero;
				Vector2 down = Vector2.zero;
				Vector2 right = Vector2.zero;
				
				if (Input.GetKey(KeyCode.W))
				{
					up = new Vector2(0, 55);	
				}
				if (Input.GetKeyUp(KeyCode.W))
				{
					UIJoystick.Instance.ResetJoystick();
				}
				
				if (Input.GetKey(KeyCode.A))
				{
					left = new Vector2(-55, 0);
				}
				if (Input.GetKeyUp(KeyCode.A))
				{
					UIJoystick.Instance.ResetJoystick();
				}
				
				if (Input.GetKey(KeyCode.S))
				{       
					down = new Vector2(0, -55);       
				}
				
				if (Input.GetKeyUp(KeyCode.S))
				{
					UIJoystick.Instance.ResetJoystick();
				}
				
				
				if (Input.GetKey(KeyCode.D))
				{       
					right = new Vector2(55, 0);       
				}
				
				if (Input.GetKeyUp(KeyCode.D))
				{
					UIJoystick.Instance.ResetJoystick();
				}
				
				UIJoystick.Instance.position = up + left+ down + right;
				
				if(up != Vector2.zero || left != Vector2.zero || down != Vector2.zero || right != Vector2.zero)
				{
					if(UIJoystick.Instance.position.Equals(Vector2.zero))
					{
						UIJoystick.Instance.ResetJoystick();
					}
				}
				
			}
			
			
			if (Input.GetKeyDown(KeyCode.G))
			{
				App.game.guiMgr.sendEvnet("AttackPressDown", null);
			}
			else if (Input.GetKeyUp(KeyCode.G))
			{
				App.game.guiMgr.sendEvnet("AttackPressUp", null);
			}
			else if (Input.GetKeyDown(KeyCode.H))
			{
				App.game.guiMgr.sendEvnet("SkillClickDown", "1");
			}
			else if (Input.GetKeyUp(KeyCode.H))
			{
				App.game.guiMgr.sendEvnet("SkillClickUp", "1");
			}
			else if (Input.GetKeyDown(KeyCode.J))
			{
				App.game.guiMgr.sendEvnet("SkillClickDown", "2");
			}
			else if (Input.GetKeyUp(KeyCode.J))
			{
				App.game.guiMgr.sendEvnet("SkillClickUp", "2");
			}
			else if (Input.GetKeyDown(KeyCode.K))
			{
				App.game.guiMgr.sendEvnet("SkillClickDown", "3");
			}
			else if (Input.GetKeyUp(KeyCode.K))
			{
				App.game.guiMgr.sendEvnet("SkillClickUp", "3");
			}
			else if (Input.GetKeyDown(KeyCode.L))
			{
				App.game.guiMgr.sendEvnet("SkillClickDown", "4");
			}
			else if (Input.GetKeyUp(KeyCode.L))
			{
				App.game.guiMgr.sendEvnet("SkillClickUp", "4");
			}
			else if (Input.GetKeyDown(KeyCode.E))
			{
				App.game.guiMgr.sendEvnet("SkillClickDown", "5");
			}
			else if (Input.GetKeyUp(KeyCode.E))
			{
				App.game.guiMgr.sendEvnet("SkillClickUp", "5");
			}
		}
		
		/// <summary>
		/// Mouse position from the previous call, used to compute drag deltas.
		/// </summary>
		private Vector3     mouseDaggleDeltaPos = Vector3.zero;
	}
}
