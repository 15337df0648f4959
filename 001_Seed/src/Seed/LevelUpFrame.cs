/*
 * Runs a level-up celebration screen. Show arms a 1.5-second timer. Update counts it down and then
 * sends the "levelup_showUI" event, whose handler stops the local player, closes most open frames,
 * opens the "LevelUp" frame and fills it. InitAndShowFrame takes before and after stamina and
 * combat values from the role-properties row for the player's level rounded down to a ten, builds
 * a 3D role model under LevelUp.Instance.avaterTra and plays a career sound. Callers set Stamina
 * and CombatPower before Show, and the delay flag decides whether those are pre-gain or post-gain
 * totals. Closing unregisters the frame, then calls SkillMsgMgr.SkillUp and
 * MsgProfile.SendMenuInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameApp = Seed.Game;
namespace Seed
{
    class LevelUpFrame : GUIFrame
    {
        /// <summary>
        /// Used both as the wait before the UI opens and as the duration argument passed to
        /// LevelUp.Instance.ShowFrame.
        /// </summary>
        private const float delaytime = 1.5f;
        /// <summary>
        /// Assigned in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while
        /// the frame's events are registered.
        /// </summary>
        public static LevelUpFrame Instance = null;
        /// <summary>
        /// With the delay flag set, Stamina and CombatPower are read as totals after the gain;
        /// without it they are read as totals before the gain.
        /// </summary>
        public int Stamina = 0;
        public int CombatPower = 0;
        /// <summary>
        /// True from Show until the countdown ends; Update ticks the timer only while it is set.
        /// </summary>
        private bool bShow;
        /// <summary>
        /// Stored by Show and handed to InitAndShowFrame once the UI actually opens.
        /// </summary>
        private bool bDelay;
        /// <summary>
        /// Seconds left before the UI opens.
        /// </summary>
        private float time;

        /// <summary>
        /// Rotated by ModelControl and destroyed in UnRegisteEvents; within this class only
        /// InitAvatar assigns it.
        /// </summary>
        private GameObject charactor;
        public static void Register()
        {
            // The key "LevelUp" must match the one used by ShowFrame, CloseFrame and the close
            // event below.
            App.game.guiMgr.RegisterFrame<LevelUpFrame>("LevelUp");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("LevelUp", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("levelup_close", levelup_close);
            App.game.guiMgr.RegisterEvent("levelup_showUI", levelup_showUI);
            // Routes the GUI manager's own close of "LevelUp" through levelup_close, so Close's
            // follow-up messages are still sent.
            App.game.guiMgr.RegisterCloseEvent("LevelUp", levelup_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("levelup_close");
            App.game.guiMgr.UnRegisterEvent("levelup_showUI");
            App.game.guiMgr.UnRegisterCloseEvent("LevelUp");

            // Destroys the avatar so it does not outlive the frame.
            if (charactor != null)
            {
                UnityEngine.Object.Destroy(charactor.gameObject);
            }
        }

        /// <summary>
        /// Opens nothing itself; it resets the timer to the full 1.5 s, so a repeated call restarts
        /// the wait.
        /// </summary>
        public void Show(bool isDelay)
        {
            bShow = true;
            time = LevelUpFrame.delaytime;
            this.bDelay = isDelay;
        }

        public void ShowUI()
        {
            // Replaces the player's current action with a stop-move at its current position and
            // rotation, tagged "breath", so the player stands still behind the screen.
            PlayerObject playerObj = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (playerObj != null)
            {
                GameAction gameAction = new GameStopMoveAction(playerObj.Position, playerObj.Rotation, null);
                gameAction.tag = "breath";
                playerObj.SetGameAction(gameAction);
                
                //隐藏血条
                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.HideNavigete();
                }
                
            }

            // Frames are closed while FrameDic.Keys is being walked and unregistered in a second
            // pass, after that loop has finished.
            List<string> close_list = new List<string>();
            foreach(string key in App.game.guiMgr.FrameDic.Keys)
            {
                // The listed HUD frames stay up; any other frame that is currently active gets
                // closed.
                if (key != "MainCityFunc" && key != "MainPlayerInfo" && key != "BattlePlayerInfo"
                    && key != "ObtainTips" && key != "FightTip" && key != "ActorBlood")
                {
                    GUIFrame frame = App.game.guiMgr.getFrame(key);
                    if (frame != null && frame.Active)
                    {
                        close_list.Add(key);
                        App.game.guiMgr.CloseFrame(key);
                    }
                }
            }

            for (int i = 0; i < close_list.Count; i++)
            {
                App.game.guiMgr.UnRegisterFrame(close_list[i], false);
            }

            App.game.guiMgr.ShowFrame("LevelUp", false);
            InitAndShowFrame(this.bDelay);
            // Hands ModelControl to ProfileModelControl so its drag input rotates the avatar.
            ProfileModelControl.Instance.ModelControl = ModelControl;
        }

        private void Close()
        {
            // Order: close, unregister, then tell the skill and profile systems to refresh.
            App.game.guiMgr.CloseFrame("LevelUp");
            UnRegister();
            SkillMsgMgr.SkillUp();
            MsgProfile.SendMenuInfo();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
            // The event fires once per Show, because bShow is cleared in the same step. At 60 fps
            // the 1.5 s delay runs about 90 frames.
            if (bShow)
            {
                if (time > 0)
                {
                    time -= Time.deltaTime;
                }
                else
                {
                    bShow = false;
                    time = 0;
                    // Opens the UI through the event system instead of calling ShowUI directly.
                    App.game.guiMgr.sendEvnet("levelup_showUI", "");
                }
            }
        }

        private void levelup_close(string msg)
        {
            Close();
        }

        private void levelup_showUI(string msg)
        {
            ShowUI();
        }

        private void InitAndShowFrame(bool isDelay)
        {

            int currLevel = App.game.localUserData.Level;
            // Integer division rounds down to a multiple of ten, e.g. level 37 becomes 30, which
            // makes preLevel 29 and lastLevel 30.
            currLevel = (currLevel / 10) * 10;
            s_role_properties_info.s_role_properties_info_data prop = GetRoleProperties(App.game.localUserData.Career, currLevel);
            int preLevel = currLevel - 1;
            int lastLevel = currLevel;
            int oldStamina = 0;
            int currStamina = 0;
            int oldCombat = 0;
            int currCombat = 0;
            // Example: Stamina 500 and a packet stamina of 20 give old 480 and current 500 when
            // delayed, but old 500 and current 520 when not delayed. Combat follows the same
            // pattern using prop.fighting.
            if (isDelay)
            {
                oldStamina = Stamina - this.GetStamina(prop.dropPacket);
                currStamina = Stamina;
                oldCombat = CombatPower - prop.fighting;
                currCombat = CombatPower;
            }
            else
            {
                oldStamina = Stamina;
                currStamina = oldStamina + GetStamina(prop.dropPacket);
                oldCombat = CombatPower;
                currCombat = oldCombat + prop.fighting;
            }

            if (currLevel % 10 != 0)
            {
                LevelUp.Instance.ShowFrame(preLevel, lastLevel, oldStamina, currStamina, oldCombat, currCombat, LevelUpFrame.delaytime);
            }
            else
            {
                // Stage index is the tens digit plus one, e.g. level 30 gives stage 4; the old
                // career name comes from stage 3.
                int promotionIndex = (currLevel / 10) + 1;
                s_promotion_info.s_promotion_info_data prop1 = GetPromotionData(App.game.localUserData.Career, promotionIndex);
                InitModel();
                string currName = App.game.multiLangMgr.GetText(prop1.careerName, null);
                string oldName = App.game.multiLangMgr.GetText(GetPromotionData(App.game.localUserData.Career, promotionIndex - 1).careerName, null);
                LevelUp.Instance.ShowFrame(preLevel, lastLevel, oldStamina, currStamina, oldCombat, currCombat, oldName, currName, LevelUpFrame.delaytime);

                // Reads a fixed row of the player-sound table and picks the column matching the
                // career. Careers outside 1–4 leave sound empty; jilv is passed as the chance
                // argument.
                s_menu_playersound_info.s_menu_playersound_info_data dataById = s_menu_playersound_info.GetDataById(14);
                string sound = string.Empty;
                switch (App.game.localUserData.Career)
                {
                    case 1:
                        sound = dataById.houzi;
                        break;

                    case 2:
                        sound = dataById.yaohu;
                        break;

                    case 3:
                        sound = dataById.yutu;
                        break;

                    case 4:
                        sound = dataById.kuangniu;
                        break;
                }

                App.game.sceneMgr.soundManager.PlaySoundbychance(sound, dataById.jilv);
            }
        }

        /// <summary>
        /// Linear scan over ids 1..count that returns the first row matching both career and level,
        /// or null when none matches.
        /// </summary>
        private s_role_properties_info.s_role_properties_info_data GetRoleProperties(int career, int level)
        {
            for (int i = 1; i < s_role_properties_info.GetDataCount() + 1; i++)
            {
                s_role_properties_info.s_role_properties_info_data dataById = s_role_properties_info.GetDataById(i);
                if (dataById.career == career && dataById.level == level)
                {
                    return dataById;
                }
            }
            return null;
        }
        /// <summary>
        /// dropPacket is a comma-separated list of packet ids. For each id, the packet's data
        /// string is split on commas, and if its first field is "14" its third field is returned.
        /// For example, data "14,x,25" yields 25. Returns 0 when no packet matches; int.Parse
        /// throws on any non-numeric id or amount.
        /// </summary>
        private int GetStamina(string dropPacket)
        {
            string[] array = dropPacket.Split(new char[]
			{
				','
			});
            for (int i = 0; i < array.Length; i++)
            {
                string dropPacketData = CommonTools.GetDropPacketData(int.Parse(array[i]));
                if (dropPacketData.Split(new char[]
				{
					','
				})[0].CompareTo("14") == 0)
                {
                    return int.Parse(dropPacketData.Split(new char[]
					{
						','
					})[2]);
                }
            }
           return 0;
        }
        /// <summary>
        /// Same scan as GetRoleProperties, keyed on career and promotion stage.
        /// </summary>
        private s_promotion_info.s_promotion_info_data GetPromotionData(int career, int stage)
        {
            for (int i = 1; i < s_promotion_info.GetDataCount() + 1; i++)
            {
                s_promotion_info.s_promotion_info_data dataById = s_promotion_info.GetDataById(i);
                if (dataById.career == career && dataById.stage == stage)
                {
                    return dataById;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the avatar from a promotion row's mesh names rather than from the player's
        /// equipment.
        /// </summary>
        private void InitAvatar(s_promotion_info.s_promotion_info_data data)
        {
            Model model = null;

            int roleType = App.game.localUserData.Career;

            string fashion = data.fashion;
            string fashionWeapon = data.fashionWeapon;
            string headMesh = data.head;
            string chestMesh = data.chest;
            string handMesh = data.hand;
            string feetMesh = data.feet;
            string weaponMesh = data.weapon;

            bool bFashion = (fashion != string.Empty);
            bool bFashionWeapon = (fashionWeapon != string.Empty);

            if (bFashion && bFashionWeapon)
            {
                if (roleType == 1)
                {
                }
                else if (roleType == 2 || roleType == 3)
                {
                }
                else if(roleType == 4)
                {
                }
            }
            else
            {
                // Each career's base model name and weapon type here match the pairs chosen in
                // InitModel.
                if (roleType == 1)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hou_base", headMesh, chestMesh, handMesh, feetMesh, weaponMesh, 2);
                }
                else if(roleType == 2)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hu_base", headMesh, chestMesh, handMesh, feetMesh, weaponMesh, 1);
                }
                else if (roleType == 3)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_tu_base", headMesh, chestMesh, handMesh, feetMesh, weaponMesh, 1);
                }
                else if (roleType == 4)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_niu_base", headMesh, chestMesh, handMesh, feetMesh, weaponMesh, 3);
                }
            }

            charactor = model.baseModel;
            // Reassigns the shader on the skinned renderer and on every mesh renderer so the whole
            // avatar uses "Seed/chooseCharacter".
            SkinnedMeshRenderer smr = charactor.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != smr)
            {
                smr.material.shader = Shader.Find("Seed/chooseCharacter");
            }

            MeshRenderer[] mrs = charactor.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < mrs.Length; i++)
            {
                mrs[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }

            // Loops the idle "breath" animation.
            charactor.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.GetComponent<Animation>().CrossFade("breath");

            int layer = LayerMask.NameToLayer("GUI");

            charactor.layer = layer;
            // The true argument includes inactive children, so parts that are hidden now also move
            // to the GUI layer.
            Transform[] trans = charactor.GetComponentsInChildren<Transform>(true);
            foreach (Transform tran in trans)
            {
                tran.gameObject.layer = layer;
            }

            // Placement under avaterTra uses a fixed local offset, a uniform scale of 130 and a
            // 170-degree yaw; InitModel uses the same values.
            charactor.transform.parent = LevelUp.Instance.avaterTra;
            charactor.transform.localPosition = new Vector3(-220f, -150f, -250f);
            charactor.transform.localScale = new Vector3(130f, 130f, 130f);
            charactor.transform.eulerAngles = new Vector3(0, 170, 0);
            
            CommonTools.CreateLights(LevelUp.Instance.avaterTra);
        }

        private void InitModel()
        {
            // Careers outside 1–4 leave bmName empty and weaponType 0.
            string bmName = string.Empty;
            int weaponType = 0;
            switch (App.game.localUserData.Career)
            {
                case 1:
                    bmName = "ch_pc_hou_base";
                    weaponType = 2;
                    break;
                case 2:
                    bmName = "ch_pc_hu_base";
                    weaponType = 1;
                    break;
                case 3:
                    bmName = "ch_pc_tu_base";
                    weaponType = 1;
                    break;
                case 4:
                    bmName = "ch_pc_niu_base";
                    weaponType = 3;
                    break;
            }

            // Builds the model from the local player's current equipment, fashion items and wing
            // level, then positions it like InitAvatar. The result is not stored in charactor.
            Model model = createRoleModel(App.game.localUserData.fashionChest,
                                          App.game.localUserData.fashionWeapon,
                                          App.game.localUserData.Career,
                                          bmName,
                                          App.game.localUserData.head,
                                          App.game.localUserData.chest,
                                          App.game.localUserData.ring,
                                          App.game.localUserData.shoes,
                                          App.game.localUserData.necklace,
                                          App.game.localUserData.weapon,
                                          weaponType,
                                          App.game.localUserData.wingLv);

            model.baseModel.transform.parent = LevelUp.Instance.avaterTra;
            model.baseModel.transform.localPosition = new Vector3(-220f, -150f, -250f);
            model.baseModel.transform.localScale = new Vector3(130f, 130f, 130f);
            model.baseModel.transform.eulerAngles = new Vector3(0, 170, 0);

            CommonTools.CreateLights(LevelUp.Instance.avaterTra);
        }

        /// <summary>
        /// Turns item ids into mesh names through s_item_info; -1 in a fashion slot means none.
        /// With a fashion chest, only the chest and weapon meshes are passed to
        /// CreateFashionAvatarModel; otherwise all five equipment meshes are used. A wing is
        /// attached only when wingID resolves to a row.
        /// </summary>
        public Model createRoleModel(int fashionChest, int fashionWeapon, int career, string baseModel, int Head, int Chest, int Ring, int Shoes, int Necklace, int Weapon, int weaponType, int wingID)
        {
            Model model = null;

            string headMesh = s_item_info.GetDataById(Head).mesh;
            string chestMesh = s_item_info.GetDataById(Chest).mesh;
            string handMesh = s_item_info.GetDataById(Ring).mesh;
            string feetMesh = s_item_info.GetDataById(Shoes).mesh;
            string weaponMesh = s_item_info.GetDataById(Weapon).mesh;

            bool bFashionChest = (fashionChest != -1);
            bool bFashionWeapon = (fashionWeapon != -1);

            if (bFashionChest)
            {
                chestMesh = s_item_info.GetDataById(fashionChest).mesh;
            }

            if (bFashionWeapon)
            {
                weaponMesh = s_item_info.GetDataById(fashionWeapon).mesh;
            }

            if (bFashionChest)
            {
                model = ModelFact.CreateFashionAvatarModel(baseModel, chestMesh, weaponMesh, weaponType);
            }
            else
            {
                model = ModelFact.CreateAvatarModel(baseModel, headMesh, chestMesh, handMesh, feetMesh, weaponMesh, weaponType);
            }


            s_wing_info.s_wing_info_data wing = s_wing_info.GetDataById(wingID);
            if(wing != null)
            {
                ModelFact.CreateWing(wing.model_id, model, career);
            }

            SkinnedMeshRenderer smr = model.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != smr)
            {
                smr.material.shader = Shader.Find("Seed/chooseCharacter");
            }

            MeshRenderer[] mrs = model.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < mrs.Length; i++)
            {
                mrs[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            
            model.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            model.baseModel.GetComponent<Animation>().CrossFade("breath");

            // Equipment glow effects are added only for parts not overridden by fashion: role
            // effects need no fashion chest, and weapon effects need no fashion weapon.
            if (!bFashionChest)
            {
                ModelFact.CreateRoleEffect(Necklace, Head, Weapon, Chest, Ring, Shoes, career, model, true);
            }

            if (!bFashionWeapon)
            {
                ModelFact.CreateWeaponEffect(Weapon, model, true);
            }

            int layer = LayerMask.NameToLayer("GUI");

            model.baseModel.layer = layer;
            Transform[] trans = model.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform tran in trans)
            {
                tran.gameObject.layer = layer;
            }

            return model;
        }
    
        /// <summary>
        /// Horizontal drag is subtracted from the yaw, and pitch and roll are reset to 0; e.g. yaw
        /// 170 with delta.x 10 becomes 160.
        /// </summary>
        private void ModelControl(Vector2 delta)
        {
            if (charactor != null)
            {
                float y = charactor.transform.eulerAngles.y - delta.x;
                charactor.transform.eulerAngles = new Vector3(0, y, 0);
            }
        }
    }
}
