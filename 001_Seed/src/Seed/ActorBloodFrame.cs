/*
 * Keeps actor head displays and related overlays in step with the scene. AddActorBlood builds a
 * world-space ActorItem, with name text and an optional bar prefab chosen by type, and also clones
 * a screen-space BloodItem that it tracks in guide_list. Update drops entries whose actor has been
 * destroyed and keeps the personal-information panel over its owner, while LateUpdate projects
 * each tracked actor to screen coordinates centred on the screen. Start must run first, because it
 * takes its templates from ActorBlood.Instance and then removes that component. The name, level,
 * VIP, title and damage helpers look up the PlayerObject by net id and expect its actorItem to be
 * set, which AddActorBlood does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;

namespace Seed
{
	internal class ActorBloodFrame : GUIFrame
	{
        //画面系
        private bool displayGUI = true;
        /// <summary>
        /// Scene camera used for every world-to-screen projection in Update and LateUpdate.
        /// </summary>
        private Camera uiCamera;
        /// <summary>
        /// Screen size in UI units; halved on a retina pad so that it matches the coordinates after
        /// division by CountScreen.
        /// </summary>
        private Vector2 ScreenSize;
        private Vector2 ScreenBorder;
        private GameObject BloodItem;
        private GameObject NameItem;
        private GameObject VipItem;
        private GameObject DamageItem;

        JumpObjects jumpObjects;
        private GameObject Navigate;

        //地图箭头指定
        public GameObject MapGuide;
        private GameObject mapGuide_Target;
        private Transform MapGuide_Arrow;

        //个人信息
        public static long currentID = 0;
        /// <summary>
        /// Personal-information panel; while Information_ParentName is set, Update moves it to sit
        /// above that actor's screen item.
        /// </summary>
        private Transform Inforamtion;
        private GameObject Information_Cancel;
        public GameObject Information_Check;
        public bool Information_Running = false;
        /// <summary>
        /// Four detail buttons that the check and cancel tweens slide between their original local
        /// positions and the panel centre.
        /// </summary>
        private GameObject[] Information_Details = new GameObject[4];
        /// <summary>
        /// Local positions captured in Start; ResetInformation and the check tween move the details
        /// back to these.
        /// </summary>
        private Vector3[] Information_DetailsOriginPosition = new Vector3[4];
        private Vector3 Information_OffSet = new Vector3(0.0f,10.0f,0.0f);
        /// <summary>
        /// guide_list entry that owns the open information panel; its head display is hidden while
        /// the panel is shown.
        /// </summary>
        private ActorBloodInfo Information_ParentName = null;
        /// <summary>
        /// Net id that the button handlers act on; ResetInformation sets it to -1.
        /// </summary>
        public long Information_NetId = -1;

        /// <summary>
        /// One entry per actor with a screen-space item; entries are removed in Update once their
        /// parent object is gone.
        /// </summary>
        private List<ActorBloodInfo> guide_list = new List<ActorBloodInfo>();

        //浮动数字群
        private Transform DamageParent;
        private List<Damage> damageList = new List<Damage>();

        private List<string> nonEffectGUIFrames = new List<string>();
        /// <summary>
        /// Divisor for pixel coordinates from WorldToScreenPoint: 1 normally, 2 on a retina pad.
        /// </summary>
        float CountScreen = 1;
        //颜色设置
        Color color1Bottom = new Color(1.0f, 0f, 0f, 1.0f);
        Color color1Top = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        Color color2Bottom = new Color(1.0f, 0.3422222f, 0.0f, 1.0f);
        Color color2Top = new Color(1.0711111f, 1.0f, 0.0f, 1.0f);

        Color color3Bottom = new Color(0.0f, 0.6311111f, 0.03529412f, 1.0f);
        Color color3Top = new Color(0.6488889f, 1.0f, 0.0f, 1.0f);

        Color color4Bottom = new Color(0.003921569f, 1.0933334f, 1.0f, 1.0f);
        Color color4Top = new Color(0.0f, 0.6f, 1.0f, 1.0f);

        public static ActorBloodFrame Instance = null;

        /// <summary>
        /// Returns the angle of the vector from start to end in degrees, measured clockwise, with
        /// +y up. From (0,0): to (10,10) atan(1)=45 and the first branch gives -45; to (10,-10) it
        /// gives 45; to (-10,10) 45-180=-135; to (-10,-10) 180-45=135. When endx equals startx and
        /// endy differs, the division gives infinity and Atan gives 90 degrees.
        /// </summary>
        public static double CalulateXYAnagle(double startx, double starty, double endx, double endy)
        {
            double angle = Math.Atan(Math.Abs((endy - starty) / (endx - startx))) * 180 / Math.PI;

            if ((endx >= startx) && (endy >= starty))
            {
                return -angle;
            }

            if ((endx >= startx) && (endy <= starty))
            {
                return angle;
            }
            if ((endx <= startx) && (endy >= starty))
            {
                return angle - 180;
            }

            return 180 - angle;
        }

        /// <summary>
        /// Registers the frame under the name "ActorBlood" and shows it at once only when isShow is
        /// true.
        /// </summary>
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ActorBloodFrame>("ActorBlood");
            if (isShow == true)
            {
                App.game.guiMgr.ShowFrame("ActorBlood", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ActorBlood");
        }

        /// <summary>
        /// Publishes this frame as Instance so other code and the static helpers can reach it;
        /// UnRegisteEvents clears it again.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ActorBlood_Friend", ActorBlood_Friend);
            App.game.guiMgr.RegisterEvent("ActorBlood_Chat", ActorBlood_Chat);
            App.game.guiMgr.RegisterEvent("ActorBlood_Equipment", ActorBlood_Equipment);
            App.game.guiMgr.RegisterEvent("ActorBlood_Go", ActorBlood_Go);
            App.game.guiMgr.RegisterEvent("ActorBlood_Homeland", ActorBlood_Homeland);

            App.game.guiMgr.RegisterEvent("Information_MessageCheck", Information_MessageCheck);
            App.game.guiMgr.RegisterEvent("Information_MessageCancel", Information_MessageCancel);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            // Clears currentID as well, so a later registration starts with no selected actor.
            currentID = 0;
            App.game.guiMgr.UnRegisterEvent("ActorBlood_Friend");
            App.game.guiMgr.UnRegisterEvent("ActorBlood_Chat");
            App.game.guiMgr.UnRegisterEvent("ActorBlood_Equipment");
            App.game.guiMgr.UnRegisterEvent("ActorBlood_Go");
            App.game.guiMgr.UnRegisterEvent("ActorBlood_Homeland");

            App.game.guiMgr.UnRegisterEvent("Information_MessageCheck");
            App.game.guiMgr.UnRegisterEvent("Information_MessageCancel");
        }

        public override void Start()
        {
            base.Start();
            displayGUI = true;

            // ScreenSize is in pixels unless it is halved below; CountScreen is set to match, so
            // projected points and the screen centre use the same units.
            uiCamera = App.game.sceneMgr.sceneCamera.MainCamera;
            ScreenSize = new Vector2(Screen.width, Screen.height);
            if (CommonTools.IsRetinaPad())
            {
                ScreenSize = ScreenSize / 2;
                CountScreen = 2;
            }
            ScreenBorder = ScreenSize * 0.9f;

            BloodItem = ActorBlood.Instance.CopyItem;
            // Strips these children from the template, so that every clone made in AddActorBlood
            // comes without them.
            UnityEngine.Object.Destroy(BloodItem.transform.FindChild("bg").gameObject);
            UnityEngine.Object.Destroy(BloodItem.transform.FindChild("front").gameObject);
            UnityEngine.Object.Destroy(BloodItem.transform.FindChild("serverid").gameObject);
            NameItem = ActorBlood.Instance.NameItem;
            VipItem = ActorBlood.Instance.VipItem;

            // Scale, not SetActive, is how the guide arrow is hidden: Update sets it to zero when
            // there is no target and SetGuideTarget sets it back to one.
            MapGuide = ActorBlood.Instance.MapGuide;
            MapGuide.transform.localScale = Vector3.one;
            MapGuide_Arrow = ActorBlood.Instance.MapGuide_Arrow;

            Navigate = ActorBlood.Instance.Navigate;
            // The jump animation component is taken before Navigate is deactivated; ShowNavigate
            // restarts it each time the navigate hint appears.
            jumpObjects = Navigate.transform.FindChild("SimpleChars").GetComponent<JumpObjects>();
            Navigate.transform.localScale = Vector3.one;
            Navigate.SetActive(false);

            Inforamtion = ActorBlood.Instance.Inforamtion;
            Information_Cancel = ActorBlood.Instance.Information_Cancel;
            Information_Check = ActorBlood.Instance.Information_Check;
            // The details have to be captured before ResetInformation runs, since that method
            // loops over them and moves them back to these positions.
            for (int i = 0; i < 4; i++)
            {
                Information_Details[i] = ActorBlood.Instance.Information_Details[i];
                Information_DetailsOriginPosition[i] = Information_Details[i].transform.localPosition;
            }
            ResetInformation();
            // The references above are taken before the ActorBlood component is destroyed; from
            // here on the frame works only with its own copies.
            DamageParent = ActorBlood.Instance.transform.FindChild("Camera/Anchor/Panel/Trans/DamageParent");
            UnityEngine.Object.Destroy(DamageParent.gameObject);
            UnityEngine.Object.Destroy(Root.GetComponent<ActorBlood>());
            Root.AddComponent<ActorReceiver>();

            //记录不触发后处理缩放的界面
            nonEffectGUIFrames = GUIFrameID.RegisterNonEffectGUIFrame();
        }

        /// <summary>
        /// 帧刷新
        /// </summary>
        public override void Update()
        {
            base.Update();

			// c is cached and then decremented on removal, and i steps back, so the entry that
			// moves into slot i after RemoveAt is still checked.
			for (int i = 0, c = guide_list.Count; i < c; i++)
			{
				//检查对象是否存活
				//不存活则删除
				if (guide_list[i].parent == null)
				{
					//检查改头是否与当前currentID相同，相同则隐藏弹出框
					if(Information_ParentName!=null&&Information_ParentName.netId==guide_list[i].netId)
					{
						// When the dead actor owns the information panel, the panel is reset, so
						// it does not stay over a missing actor.
						ResetInformation();
					}
					UnityEngine.Object.Destroy(guide_list[i].gameobject.gameObject);
					guide_list.RemoveAt(i);
					c--;
					i--;
				}
				else
				{
					//个人信息框的位置跟随头冠
					if(Information_ParentName!=null&&Information_ParentName.netId==guide_list[i].netId)
					{
						// The offset is scaled by CameraSize, the same factor LateUpdate applies
						// to item positions, so the panel keeps a fixed distance above the item on
						// screen.
						Inforamtion.transform.localPosition = guide_list[i].gameobject.transform.localPosition+Information_OffSet*App.game.guiMgr.CameraSize;
					}
				}
			}

            // The arrow points from the screen centre toward the projected midpoint between the
            // local player and the target. It does not point at the target itself.
            if (mapGuide_Target != null)
            {
                var player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (player != null)
                {
                    // Midpoint of player and target, for example player (0,0,0) and target
                    // (10,0,4) give (5,0,2).
                    var position = player.Position + (mapGuide_Target.transform.position - player.Position) / 2;
                    var guidePos = uiCamera.WorldToScreenPoint(position);
                    guidePos = guidePos / CountScreen;
                    guidePos.x = guidePos.x - ScreenSize.x / 2;
                    // Screen point relative to the centre; on a 1024x768 screen a midpoint at
                    // (700,500) becomes (188,116).
                    guidePos.y = guidePos.y - ScreenSize.y / 2;

                    // For (188,116) the angle is atan(116/188), about 31.7 degrees, and it is
                    // returned as -31.7. The negation below then gives the arrow a
                    // counter-clockwise z of 31.7.
                    var angle = (float)CalulateXYAnagle(0, 0, guidePos.x, guidePos.y);
                    MapGuide_Arrow.localEulerAngles = new Vector3(0f, 0f, -angle);
                }
            }
            else
            {
                // The check on scale keeps the assignment from running on every frame once the
                // arrow is already hidden.
                if (MapGuide.transform.localScale.x > 0f)
                {
                    MapGuide.transform.localScale = Vector3.zero;
                }
            }
		}

        public override void LateUpdate()
        {
            // Entries whose parent was destroyed are skipped here; Update is the method that
            // removes them.
            for (int i = 0, c = guide_list.Count; i < c; i++)
            {
                //跟随部分代码预留复用 避免后期重复编写
                //════════════════════════
                if (guide_list[i].parent != null)
				{
					Vector3 position = guide_list[i].parent.transform.position;
					Vector3 offset = guide_list[i].offset;
                    // The offset is the actor's height without the 0.75 lift, so the screen item
                    // is anchored at the top of the body and not at the head text.
                    Vector3 guidePos = uiCamera.WorldToScreenPoint(position + offset);
                    guidePos = guidePos / CountScreen;
                    guidePos.x = guidePos.x - ScreenSize.x/2;
                    guidePos.y = guidePos.y - ScreenSize.y/2;
                    // Same conversion as ConvertScenePointToUIPoint: pixels, divided by
                    // CountScreen, shifted to a centre origin, then scaled by the GUI camera size.
                    guide_list[i].gameobject.transform.localPosition = guidePos*App.game.guiMgr.CameraSize;
                }
                //════════════════════════
            }
        }

        /// <summary>
        /// 绘制界面
        /// </summary>
        public override void GUIUpdate()
        {
            base.GUIUpdate();
        }

        /// <summary>
        /// 添加头顶血条
        /// </summary>
        /// <param name="netId">玩家 Id</param>
        public GameObject AddActorBlood(long netId, GameObject gameobject, int type, float blood_value = 1.0f,long id = 0,float height = 0f)
        {
            // The head height comes from the CharacterController: the larger of height and radius,
            // times the x scale. For example, height 2, radius 0.5 and scale 1.5 give 3.
            CharacterController character = gameobject.GetComponent<CharacterController>();
            float offset = 0.0f;

            if (character != null)
            {
                offset = (character.height > character.radius) ? character.height : character.radius;
                offset *= character.transform.localScale.x;
            }

			// A positive height argument replaces the computed value; zero or less keeps it.
			if(height>0.0f)
            {
                offset = height;
			}

            // player is used without a null check, so the net id must already be in
            // ObjectContainer.
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            GameObject actorItem = App.game.resMgr.Instantiate("ActorItem") as GameObject;
			var ai = actorItem.GetComponent<ActorItem>();
			player.actorItem = ai;
            // The world-space item sits 0.75 above the computed height; the screen-space entry
            // below stores the height without it.
            ai.Offset = new Vector3(0.0f, offset+0.75f, 0.0f);
			ai.transform.position = Vector3.zero;
			ai.transform.eulerAngles = Vector3.zero;
			ai.Target = player.model.baseModel;

            
            TextMesh playerName = ai.playerName;
            // The name text copies the camera rotation, so that it faces the camera.
            playerName.transform.eulerAngles = App.game.sceneMgr.sceneCamera.MainCamera.transform.eulerAngles;
            playerName.characterSize = 0.05f;
            playerName.fontSize = 50;
            playerName.text = string.Empty;
			
            ai.SetTitle(new Vector3(0f, 0.44f, 0f), App.game.sceneMgr.sceneCamera.MainCamera.transform.eulerAngles, 0.05f, 52);
            // type chooses the bar prefab: 0, 1, 2, 4 and 5 each load their own; any other value
            // leaves the actor with no bar. Negative x scale mirrors each bar under the name text.
            if (type == 0)
            {
                GameObject monster_xuetiao = App.game.resMgr.Instantiate("monster_xuetiao") as GameObject;
                monster_xuetiao.transform.parent = playerName.transform;
                monster_xuetiao.transform.localPosition = new Vector3(-1.06f, 0.5f, 0.0f);
                monster_xuetiao.transform.localEulerAngles = Vector3.zero;
                monster_xuetiao.transform.localScale = new Vector3(-12.0f, 12.0f, 12.0f);

				ai.Blood = monster_xuetiao.GetComponent<BloodItem>();
                // Activates the name text object, which is the bar's parent, so the bar becomes
                // visible with it.
                monster_xuetiao.transform.parent.gameObject.SetActive(true);

                // In a GOBattleSceneState the bar sits lower (y 0.2 instead of 0.5); the
                // assignment above is then overwritten.
                if (App.game.sceneMgr.State is GOBattleSceneState)
                {
                    monster_xuetiao.transform.localPosition = new Vector3(-1.06f, 0.2f, 0.0f);
                }
                else
                {
                    monster_xuetiao.transform.localPosition = new Vector3(-1.06f, 0.5f, 0.0f);
                }
            }
            else if (type == 1)
            {
                GameObject monster_xuetiao = App.game.resMgr.Instantiate("jingying_xuetiao") as GameObject;
                monster_xuetiao.transform.parent = playerName.transform;
                monster_xuetiao.transform.localPosition = new Vector3(-1.17f, 0.0f, 0.0f);
                monster_xuetiao.transform.localEulerAngles = Vector3.zero;
                monster_xuetiao.transform.localScale = new Vector3(-15.0f, 15.0f, 15.0f);

				ai.Blood = monster_xuetiao.GetComponent<BloodItem>();
                monster_xuetiao.transform.parent.gameObject.SetActive(true);
            }
            else if (type == 2)
            {
                GameObject monster_xuetiao = App.game.resMgr.Instantiate("boss_xuetiao") as GameObject;
                monster_xuetiao.transform.parent = playerName.transform;
                monster_xuetiao.transform.localPosition = new Vector3(-1.17f, 0.0f, 0.0f);
                monster_xuetiao.transform.localEulerAngles = Vector3.zero;
                monster_xuetiao.transform.localScale = new Vector3(-15.0f, 15.0f, 15.0f);

				ai.Blood = monster_xuetiao.GetComponent<BloodItem>();
                monster_xuetiao.transform.parent.gameObject.SetActive(true);
            }
            
			else if(type ==4)
			{
				GameObject monster_xuetiao = App.game.resMgr.Instantiate("tangseng_xuetiao") as GameObject;
				monster_xuetiao.transform.parent = playerName.transform;
				monster_xuetiao.transform.localPosition = new Vector3(-1.17f, 0.0f, 0.0f);
				monster_xuetiao.transform.localEulerAngles = Vector3.zero;
				monster_xuetiao.transform.localScale = new Vector3(-15.0f, 15.0f, 15.0f);

				ai.Blood = monster_xuetiao.GetComponent<BloodItem>();
				monster_xuetiao.transform.parent.gameObject.SetActive(true);
			}
			else if (type == 5)
			{
				GameObject monster_xuetiao = App.game.resMgr.Instantiate("actor_xuetiao") as GameObject;
				monster_xuetiao.transform.parent = playerName.transform;
				monster_xuetiao.transform.localPosition = new Vector3(-1.06f, 0.5f, 0.0f);
				monster_xuetiao.transform.localEulerAngles = Vector3.zero;
				monster_xuetiao.transform.localScale = new Vector3(-12.0f, 12.0f, 12.0f);
				
				ai.Blood = monster_xuetiao.GetComponent<BloodItem>();
				monster_xuetiao.transform.parent.gameObject.SetActive(true);
				
				if (App.game.sceneMgr.State is GOBattleSceneState)
				{
					monster_xuetiao.transform.localPosition = new Vector3(-1.06f, 0.2f, 0.0f);
				}
				else
				{
					monster_xuetiao.transform.localPosition = new Vector3(-1.06f, 0.5f, 0.0f);
				}
			}
		
            // Only a positive id is written to the title text; its transform is then set to full
            // scale.
            if(id >0)
            {
                ai.titleTextMesh.text = id.ToString();
                ai.titleTra.localScale = Vector3.one;
            }

            //声称血条
            GameObject guide = GameObject.Instantiate(BloodItem) as GameObject;
            guide.transform.parent = BloodItem.transform.parent;
            guide.transform.localScale = new Vector3(1f, 1f, 1f);

            ActorBloodInfo info = new ActorBloodInfo();
            info.netId = netId;
            info.parent = gameobject;
            info.gameobject = guide.GetComponent<ActorBloodItem>();
            // info.offset is later added to the parent's world position in LateUpdate.
            info.offset = new Vector3(0.0f, offset, 0.0f);
            guide_list.Add(info);

            // Callers receive the shared BloodItem template; the per-actor clone is reachable only
            // through guide_list.
            return BloodItem;
        }
		
		public void RemoveActorBlood(long netId)
		{
		}
		
		/// <summary>
		/// Hides each part of the head display that exists. An unknown id does nothing, but
		/// player.actorItem itself is not checked.
		/// </summary>
		public void HideActorBlood(long netId)
		{
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
			if(player != null)
			{
	            if(null != player.actorItem.Blood)
					player.actorItem.Blood.gameObject.SetActive(false);
	            if(null != player.actorItem.VIP)
					player.actorItem.VIP.gameObject.SetActive(false);
	            if(null != player.actorItem.Title)
					player.actorItem.Title.gameObject.SetActive(false);
	            if(player.actorItem.textBg != null)
	                player.actorItem.textBg.gameObject.SetActive(false);
	            if(player.actorItem.playerName != null)
					player.actorItem.playerName.gameObject.SetActive(false);
	            if(player.actorItem.titleTra != null)
					player.actorItem.titleTra.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Mirror of HideActorBlood; SetInformation and the cancel completion use it to restore a
		/// head display hidden for the information panel.
		/// </summary>
		public void ShowActorBlood(long netId)
		{
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
			if(player != null)
			{
	            if(null != player.actorItem.Blood)
					player.actorItem.Blood.gameObject.SetActive(true);
	            if(null != player.actorItem.VIP)
					player.actorItem.VIP.gameObject.SetActive(true);
	            if(null != player.actorItem.Title)
					player.actorItem.Title.gameObject.SetActive(true);
	            if(player.actorItem.textBg != null)
	                player.actorItem.textBg.gameObject.SetActive(true);
	            if(player.actorItem.playerName != null)
					player.actorItem.playerName.gameObject.SetActive(true);
	            if(player.actorItem.titleTra != null)
					player.actorItem.titleTra.gameObject.SetActive(true);
			}
		}
		
		public void SetHp(long netId, float blood_value)
		{
		}

		/// <summary>
		/// 添加玩家名字
		/// </summary>
		/// <param name="netId">玩家 Id</param>
		/// <param name="name">玩家名字</param>
		public void AddActorName(long netId, GameObject gameobject, string name, Color color,long id,float offset = 0.0f)
		{
            // Creates a background under the item's Trans, 0.18 below the name, facing the camera.
            // Each call creates another background, and textBg keeps only the latest one.
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);

            //角色名字背景
            GameObject textBg = App.game.resMgr.Instantiate("actor_namebg") as GameObject;
            textBg.transform.parent = player.actorItem.Trans.transform;
            textBg.transform.eulerAngles = App.game.sceneMgr.sceneCamera.MainCamera.transform.eulerAngles;
            textBg.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            textBg.transform.localPosition = player.actorItem.playerName.transform.localPosition + new Vector3(0.0f, -0.18f, 0.0f);

			player.actorItem.playerName.text = name;
			player.actorItem.playerName.color = color;
            player.actorItem.textBg = textBg;
		}

        /// <summary>
        /// 添加玩家等级
        /// </summary>
        /// <param name="netId">玩家 Id</param>
        /// <param name="level">玩家等级</param>

        public void AddActorLevel(long netId, string level, Color color)
        {
            // No null checks: the player and its actorItem must exist.
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
			player.actorItem.playerLevel.text = level;
			player.actorItem.playerLevel.color = color;
        }


		/// <summary>
		/// 添加玩家VIP
		/// </summary>
		/// <param name="netId">玩家 Id</param>
		public void AddVip(long netId, GameObject gameobject,GameObject obj,long id)
		{
            // The VIP object is reparented under the name text and placed to its left at
            // (-1,-0.1). It then follows the name and is hidden along with it.
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
			
			obj.transform.parent = player.actorItem.playerName.transform;
			
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(-1.0f, -0.1f, 0.0f);
			obj.transform.localEulerAngles = Vector3.zero;
			
			ParticleSystem[] ParticleSys = obj.transform.GetComponentsInChildren<ParticleSystem>();
			
			// Particle start sizes are set to 0.5 so that the effect fits the small scale of the
			// name text.
			for(int i = 0;i < ParticleSys.Length;++i)
			{
				ParticleSys[i].startSize = 0.5f;
			}

			player.actorItem.VIP = obj;
		}

        /// <summary>
        /// Destroys the VIP object through the resource manager and clears the reference, so Hide
        /// and Show skip it afterwards.
        /// </summary>
        public void DeleleHeadVip(long id)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(id);
			
			if(null != player && null != player.actorItem.VIP)
			{
				App.game.resMgr.Destory(player.actorItem.VIP.gameObject, false, true);
                player.actorItem.VIP = null;
			}
        }
		
		/// <summary>
		/// With isText false, obj names a prefab that is placed 0.4 above the item's Trans, at 0.4
		/// scale, facing the camera; with isText true, the text is shown through ShowTitle. An
		/// unknown player, or a prefab that fails to load, leaves the item as it was.
		/// </summary>
		public void AddTitle(long netId, string obj, bool isText = false, string text = "")
		{
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            if (player != null)
            {
				if(!isText)
				{

	                GameObject title = App.game.resMgr.Instantiate(obj) as GameObject;
					
	                if (title != null)
	                {	
	                    // A child named "1" is turned 180 degrees about Y, if the prefab has one.
	                    Transform t = title.transform.FindChild("1");
	                    if (t != null)
	                    {
	                        t.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
	                    }
	
	                    title.transform.parent = player.actorItem.Trans.transform;
	                    title.transform.localPosition = new Vector3(0.0f, 0.4f, 0.0f);
	                    title.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
	                    title.transform.eulerAngles = App.game.sceneMgr.sceneCamera.MainCamera.transform.eulerAngles;
	
	                    player.actorItem.Title = title;
	                }
				}
				else
				{
					player.actorItem.ShowTitle(true, text);
				}
            }
		}
		
		/// <summary>
		/// Destroys any prefab title and also hides the text title, so one call clears both kinds.
		/// </summary>
		public void DeleteTitle(long netId)
		{
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            if (player != null)
            {
                if (player.actorItem.Title != null)
                {
                    App.game.resMgr.Destory(player.actorItem.Title.gameObject, false, true);
                }
            	player.actorItem.ShowTitle(false, string.Empty);
            }
		}

		/// <summary>
		/// Players without an actorItem are skipped without error. The number is parented to the
		/// item's Trans, so it follows the actor while Damage animates it.
		/// </summary>
		public void AddDamage(long netId, string text, GameObject itsParent, int type, bool effect = false)
		{
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            if (player == null || null == player.actorItem)
            {
                return;
            }
            GameObject damageItem = App.game.resMgr.Instantiate("ActorDamage") as GameObject;
			Damage damage = damageItem.GetComponent<Damage>();
		    damage.transform.parent = player.actorItem.Trans.transform;
            damage.transform.localPosition = Vector3.zero;
            damage.transform.localScale = Vector3.one;
            damage.transform.eulerAngles = App.game.sceneMgr.sceneCamera.MainCamera.transform.eulerAngles;//浮动数字保持不旋转

		    // The local user's power-up flag is copied before Init, which receives the type and
		    // text.
		    damage.isPowerUp = App.game.localUserData.isPowerUp;
			damage.Init(type, text);
		}

        /// <summary>
        /// The activeSelf check makes repeated calls leave a running jump animation as it is; it
        /// restarts only when the hint goes from hidden to shown.
        /// </summary>
        public void ShowNavigate()
        {
            if (!Navigate.activeSelf)
            {
                jumpObjects.JumpBegin();
                Navigate.SetActive(true);
            }

        }

        public void HideNavigete()
        {
            if (Navigate.activeSelf)
            {
                Navigate.SetActive(false);
            }
        }

        /// <summary>
        /// Setting a target restores the arrow scale; setting null lets Update collapse the arrow
        /// on its next pass.
        /// </summary>
        public void SetGuideTarget(GameObject target)
        {
            mapGuide_Target = target;
            if (MapGuide.transform.localScale.x <= 0f)
            {
                MapGuide.transform.localScale = Vector3.one;
            }
        }

        public GameObject GetGuideTarget()
        {
            return mapGuide_Target;
        }

        /// <summary>
        /// 重置信息框状态
        /// </summary>
        public void ResetInformation()
        {
			Information_Check.transform.localScale = Vector3.zero;
			Information_Check.SetActive(false);
			Information_Cancel.transform.localScale = Vector3.one;
			for(int i=0,c=Information_Details.Length;i<c;i++)
			{
				Information_Details[i].transform.localScale = Vector3.one;
				Information_Details[i].transform.localPosition = Information_DetailsOriginPosition[i];
			}
			Inforamtion.gameObject.SetActive(false);
			Information_Running = false;
			Information_NetId = -1;
        }

        /// <summary>
        /// 显示个人信息
        /// </summary>
        /// <param name="id"></param>
        public void SetInformation(long id)
        {
			// Reset comes first, so a new selection does not start in the middle of a check or
			// cancel tween state.
			ResetInformation();
			Inforamtion.gameObject.SetActive(true);
            currentID = id;
			// Restores the head display of the previous panel owner before it is replaced.
			if(Information_ParentName != null && Information_ParentName.gameobject != null)
			{
				ShowActorBlood(Information_ParentName.netId);
			}
            // Only the first entry with this net id is used. If none matches,
            // Information_ParentName keeps its previous entry and Update keeps placing the panel
            // over that actor.
            for (int i = 0, c = guide_list.Count; i < c; i++)
            {
                if (guide_list[i].netId == id)
				{
					Information_ParentName = guide_list[i];
                    HideActorBlood(id);
					break;
                }
            }

			Information_NetId = id;
        }

        /// <summary>
        /// Finds the first entry for id and puts a bubble 65 units above its screen item; ids that
        /// are not tracked get no bubble.
        /// </summary>
        public void AddChatBubble(long id, string message)
        {
                for (int i = 0, c = guide_list.Count; i < c; i++)
                {
                    if (guide_list[i].netId == id)
                    {
                        var parent = guide_list[i].gameobject.transform;
                        var oldBubble = parent.GetComponentInChildren<ChatBubble>();
                        if (oldBubble != null)
                        {
                            // DestroyImmediate removes the old bubble at once, so the item never
                            // holds two bubbles, even within the same frame.
                            GameObject.DestroyImmediate(oldBubble.gameObject);
                        }

						ChatBubble chatBubble = (GameObject.Instantiate(ActorBlood.Instance.chatBubbleOriginalCopy)) as ChatBubble;
						
						chatBubble.transform.parent = parent;
						chatBubble.transform.localPosition = new Vector3(0, 65, 0);
						chatBubble.transform.localScale = Vector3.one;
						chatBubble.autoDestroy = true;
						// autoDestroy with a countdown of 7 makes the bubble remove itself;
						// int.MaxValue passes the message with no length cap.
						chatBubble.destroyCountdown = 7;

						chatBubble.SetChatContent(message, int.MaxValue);
                        break;
                    }
                }
        }

        /// <summary>
        /// 个人信息消息界面查看回调
        /// </summary>
        /// <param name="msg"></param>
        private void Information_MessageCheck(string msg)
        {
            // Moves the four details back to their original positions over 0.25 s. iTween calls
            // OnMoveComplateScaleExtend by name on Root once for each tween, so four times with
            // equal durations.
            Information_Check.transform.localScale = Vector3.zero;

			for(int i=0,c=Information_Details.Length;i<c;i++)
			{
				Information_Details[i].transform.localScale = Vector3.one;
				iTween.MoveTo(Information_Details[i], iTween.Hash("position", Information_DetailsOriginPosition[i], "time", 0.25f,
					"islocal", true, "easetype", iTween.EaseType.easeInCirc, "oncomplete", "OnMoveComplateScaleExtend", "oncompletetarget", Root.gameObject));
			}
			// Information_Running stays true until the first completion callback clears it.
			Information_Running = true;
        }

		/// <summary>
		/// Completion of the check tween: shows cancel again and ends the running state.
		/// </summary>
		public void OnMoveComplateScaleExtend()
		{
			Information_Cancel.transform.localScale = Vector3.one;
			Information_Running = false;
		}

        /// <summary>
        /// 个人信息消息界面取消回调
        /// </summary>
        /// <param name="msg"></param>
        private void Information_MessageCancel(string msg)
        {
            // Collapses all details to the panel centre (local zero) over 0.25 s; each tween then
            // calls OnMoveComplateScaleOrigin on Root.
            Information_Cancel.transform.localScale = Vector3.zero;

			for(int i=0,c=Information_Details.Length;i<c;i++)
			{
				Information_Details[i].transform.localScale = Vector3.one;
				iTween.MoveTo(Information_Details[i], iTween.Hash("position", Vector3.zero, "time", 0.25f,
					"islocal", true, "easetype", iTween.EaseType.easeInCirc, "oncomplete", "OnMoveComplateScaleOrigin", "oncompletetarget", Root.gameObject));
			}
			Information_Running = true;
        }

		/// <summary>
		/// Completion of the cancel tween: details shrink to zero scale, and the check button is
		/// activated but kept at zero scale.
		/// </summary>
		public void OnMoveComplateScaleOrigin()
		{
			Information_Check.transform.localScale = Vector3.zero;
			Information_Check.SetActive(true);
			for(int i=0,c=Information_Details.Length;i<c;i++)
			{
				Information_Details[i].transform.localScale = Vector3.zero;
			}
			Information_Running = false;

			// The panel owner's head display, hidden by SetInformation, is shown again once the
			// details have collapsed.
			if(Information_ParentName!=null&&Information_ParentName.gameobject!=null)
			{
				ShowActorBlood(Information_ParentName.netId);
			}
		}

        /// <summary>
        /// Matches by parent object and not by net id, and toggles only the first screen-space item
        /// found.
        /// </summary>
        public void SetActorDisplay(GameObject gobject, bool isActive)
        {
            for (int i = 0, c = guide_list.Count; i < c; i++)
            {
                if (guide_list[i].parent == gobject)
                {
                    guide_list[i].gameobject.gameObject.SetActive(isActive);
                    break;
                }
            }
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        /// <param name="msg"></param>
        private void ActorBlood_Friend(string msg)
        {
			// This handler reads ActorBlood.Instance.Information_Running, not this frame's
			// Information_Running.
			if(!ActorBlood.Instance.Information_Running)
			{
				FriendsKrMgr.Instance.SendAddFriend(Information_NetId);
			}
        }

        /// <summary>
        /// 发个人频道对话消息
        /// </summary>
        /// <param name="msg"></param>
        private void ActorBlood_Chat(string msg)
        {
			if (!ActorBlood.Instance.Information_Running)
			{
                // The target must still be loaded in ObjectContainer; if a private chat frame is
                // already open, the handler returns without opening another.
                var targetRole = ObjectContainer.GetPlayerObject(Information_NetId);
                if (targetRole != null)// 玩家必须要在视野中 否则无法聊天（策划需求）
                {
                    if (PrivateChatFrame.Instance != null) return; // 如果已经有私聊界面 那么不再弹出私聊
                    ChatFrame.ShowPrivateChat(Information_NetId);
                }
			}
        }

        /// <summary>
        /// 查看装备信息
        /// </summary>
        /// <param name="msg"></param>
        private void ActorBlood_Equipment(string msg)
        {
			if (!ActorBlood.Instance.Information_Running)
			{
                    // Requests the profile of the player shown in the panel.
                    MsgProfile.SendProfileInfo(Information_NetId);
			}
        }

        /// <summary>
        /// 寻路
        /// </summary>
        /// <param name="msg"></param>
        private void ActorBlood_Go(string msg)
        {
            // 如果主角已经死了 就不导航
            if (Instance.GetGuideTarget() != null)
            {
                // The handler returns when there is no guide target, when the local player is
                // missing or at 0 HP, or when the player is stiff without endure, faint without
                // immunity, or self-stiffened.
                var player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
                if (player != null && player.actorData.HP > 0)
                {
                    if ((!player.IsPlayerEndure() && player.IsPlayerStiff()) || (!player.IsImmune() && player.IsFaint()) || player.IsSelfPlayerStiff()) { return; }
                    GameAction action = new GameNavigationAction();
                    
                    // attackDistance 1.2 is set together with moveDir, which is given the guide
                    // target's position; the navigation action is then handed to the player.
                    player.actorData.attackDistance = 1.2f;
                    player.actorData.moveDir = Instance.GetGuideTarget().transform.position;
                    player.SetGameAction(action);
                }
            }
        }

        /// <summary>
        /// 查看家园
        /// </summary>
        /// <param name="msg"></param>
        private void ActorBlood_Homeland(string msg)
        {
            // Unlike the other panel buttons, this one does not check Information_Running.
            MsgHomeland.RequestHomePage(Information_NetId);
        }

        /// <summary>
        /// 讲场景坐标转换为屏幕坐标
        /// </summary>
        /// <param name="scenePosition"></param>
        /// <param name="uiCamera"></param>
        /// <returns></returns>
        public static Vector3 ConvertScenePointToUIPoint(Vector3 scenePosition, Camera sceneCamera, Camera uiCamera, int devicePixelRatio)
        {
            // Example with ratio 2 on a 2048x1536 screen: a point projected to (1024,768) becomes
            // (512,384), minus the half size (512,384) gives (0,0), the screen centre. The result
            // is then scaled by the UI camera's orthographicSize.
            Vector3 mWorldPos = sceneCamera.WorldToScreenPoint(scenePosition);
            mWorldPos /= devicePixelRatio;
            Vector2 ScreenSize = new Vector2(Screen.width, Screen.height) / devicePixelRatio;//Get the Screen size and divide to convert screen space to local coordinates 
            // The Vector2 converts to a Vector3 with z 0, so z is only divided by the ratio and
            // scaled, never shifted.
            mWorldPos -= (Vector3)ScreenSize / 2;//convert center origin to middle top origin which used by NGUI 
            return mWorldPos * (uiCamera.orthographicSize);
        }
	}
}
