/*
 * Runs the ranking scene: once loading finishes it registers the ranking and actor-blood UI, fixes
 * the main camera in place and tells the scene manager loading has ended. InitData rebuilds a
 * podium of avatars from a ranking response. Each avatar is dressed from equipment or fashion
 * items and placed on a slot by its order. It is registered as a player object with a collider
 * carrying its role id, and gets name, blood and VIP markers. Clicks arrive through an input
 * listener that is registered in Start and unregistered in UnRegisterRes, which also destroys the
 * avatars. A click that misses the GUI and hits another user's avatar requests that user's
 * profile.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Seed;
using ranking;
using lib;
namespace Seed
{
	internal class RankSceneState : SceneState
    {
        public const string SceneName = "obsidian_paihangbang";

        /// <summary>
        /// Created once in the constructor; it is registered in Start and unregistered in
        /// UnRegisterRes, so clicks reach captureInputAction only between those calls.
        /// </summary>
        private InputActionListener inputActionListener;
        private AudioSource soundSrc;
        /// <summary>
        /// Seconds elapsed in the volume fade-in; Update stops changing the volume once this
        /// reaches changeSoundVolTime.
        /// </summary>
        private float beginSoundVolTime = 0;
        private float changeSoundVolTime = 2;
        /// <summary>
        /// Looked up once when the state is built, then applied to every avatar's renderers in
        /// CreateAvatar.
        /// </summary>
        private Shader shader = Shader.Find("Mobile/blendCharactor"); 
        /// <summary>
        /// Models built by CreateAvatar in creation order; an entry's index selects its
        /// RankPosition slot and its name row, and RemoveAvatar empties the list.
        /// </summary>
        private List<Model> avatarlist = new List<Model>();

        public RankSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
            inputActionListener = new InputActionListener();
            inputActionListener.active = true;
            inputActionListener.callBack = captureInputAction;
        }

        public override void Start()
        {
            base.Start();
            App.game.inputMgr.actionMgr.RegisterListener(inputActionListener);
        }
        /// <summary>
        /// The fade runs only while a sound source is set: volume is elapsed / (duration * 3), so
        /// with the 2 second duration it climbs from 0 toward 1/3 (about 0.167 at 1 second) and is
        /// then fixed at 0.3 once 2 seconds pass.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (soundSrc != null && beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime;
                if (beginSoundVolTime < changeSoundVolTime)
                {
                    soundSrc.volume = (beginSoundVolTime / (changeSoundVolTime * 3));
                }
                else
                {
                    soundSrc.volume = 0.3f;
                }
            }
        }
        /// <summary>
        /// UI frames are registered and the camera placed before the scene manager is told loading
        /// has ended.
        /// </summary>
        public override void LoadingFinish()
        {
            base.LoadingFinish();
            initGUI();
            initCamera();
            App.game.sceneMgr.EndLoading();
        }
        /// <summary>
        /// Undoes Start's listener registration and destroys all avatars, so leaving the scene
        /// stops click handling and frees the models.
        /// </summary>
        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
            App.game.inputMgr.actionMgr.UnRegisterListener(inputActionListener);
            RemoveAvatar();
        }

        void initGUI()
        {
            RankingUIFrame.Register(true);
            ActorBloodFrame.Register(true);
        }
        private void initCamera()
        {
            // The target is cleared before the camera is placed by hand at a fixed point facing
            // along -z toward the podium, tilted down 13.69 degrees with a 50 degree field of
            // view.
            App.game.sceneMgr.sceneCamera.Target = null;
            App.game.sceneMgr.sceneCamera.MainCamera.transform.position = new Vector3(0, 4.92f, 9.35f);
            App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = new Vector3(13.69f, 180, 0);
            App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = 50;
        }

        /// <summary>
        /// Builds one dressed avatar and appends it to avatarlist; the new count decides where it
        /// stands and which animation it plays. Equipment ids are looked up for their meshes, while
        /// non-empty fashion names replace the weapon mesh or the whole chest outfit.
        /// </summary>
        private Model CreateAvatar(int career, int _head, int _chest, int _ring, int _shoes, int _necklace, int _weapon, string _fastionChest, string _fastionWeapon)
        {
            string headModel = s_item_info.GetDataById(_head).mesh;
            string chestModel = s_item_info.GetDataById(_chest).mesh;
            string ringModel = s_item_info.GetDataById(_ring).mesh;
            string shoesModel = s_item_info.GetDataById(_shoes).mesh;
            string weaponModel = s_item_info.GetDataById(_weapon).mesh;
            // A fashion weapon overrides the equipped weapon's mesh, but the weapon's equipment id
            // is still passed on below.
            if (!String.IsNullOrEmpty(_fastionWeapon))
            {
                weaponModel = _fastionWeapon;
            }

            // Careers 1 to 4 pick the base body and the last numeric argument given to ModelFact
            // (2, 1, 1, 3); a fashion chest switches to the fashion builder, which takes no head,
            // ring or shoes meshes.
            Model model = null;
            if (career == 1)
            {
                if (String.IsNullOrEmpty(_fastionChest))
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hou_base", headModel, chestModel, ringModel, shoesModel, weaponModel, 2);
                }
                else
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", _fastionChest, weaponModel, 2);
                }

            }
            else if (career == 2)
            {
                if (String.IsNullOrEmpty(_fastionChest))
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hu_base", headModel, chestModel, ringModel, shoesModel, weaponModel, 1);
                }
                else
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", _fastionChest, weaponModel, 1);
                }
            }
            else if (career == 3)
            {
                if (String.IsNullOrEmpty(_fastionChest))
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_tu_base", headModel, chestModel, ringModel, shoesModel, weaponModel, 1);
                }
                else
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", _fastionChest, weaponModel, 1);
                }
            }
            else if (career == 4)
            {
                if (String.IsNullOrEmpty(_fastionChest))
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_niu_base", headModel, chestModel, ringModel, shoesModel, weaponModel, 3);
                }
                else
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", _fastionChest, weaponModel, 3);
                }
            }

            GameObject instantModel = model.baseModel;
            // Only the first skinned renderer found is reshaded, but every mesh renderer is;
            // reading .material gives each renderer its own material instance.
            SkinnedMeshRenderer sk = instantModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != sk)
            {
                sk.material.shader = shader;
            }

            MeshRenderer[] tempRenderers = instantModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < tempRenderers.Length; i++)
            {
                tempRenderers[i].material.shader = shader;
            }

            // Effects are added only for slots not covered by fashion: no weapon effect with a
            // fashion weapon, and no role effect with a fashion chest.
            if (String.IsNullOrEmpty(_fastionWeapon))
            {
                ModelFact.CreateWeaponEffect(_weapon, model, true);
            }
            if (String.IsNullOrEmpty(_fastionChest))
            {
                ModelFact.CreateRoleEffect(_necklace, _head, _weapon, _chest, _ring, _shoes, career, model, true, false);
            }

            // Every descendant, inactive ones included, goes on the Player layer so the
            // Player-masked raycast in moveOnscene can hit the avatar.
            int lp = LayerMask.NameToLayer("Player");
            instantModel.layer = lp;

            Transform[] childTrans = instantModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform child in childTrans)
            {
                child.gameObject.layer = lp;
            }

            avatarlist.Add(model);

            // The slot index is count - 1, and avatars past the seventh keep their creation
            // position. Example: the third avatar takes slot 2 and stands at (-2.13, 1.07, -3.67)
            // after the 0.19 drop.
            if (avatarlist.Count - 1 < RankPosition.Length)
            {
                instantModel.transform.position = RankPosition[avatarlist.Count - 1] - new Vector3(0, 0.19f, 0);
            }
            instantModel.gameObject.AddComponent<AnimationController>();
            instantModel.gameObject.AddComponent<NavMeshAgent>();
            instantModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            // Only the first-ranked avatar plays no1 and gets a career-specific spot that replaces
            // its slot position; all others play nox.
            if (avatarlist.Count - 1 == 0)
            {
                instantModel.GetComponent<Animation>().CrossFade("no1");

                switch (career)
                {
                    case (int)RoleInfo.CareerType.HOU_DUN:
                        instantModel.transform.position = new Vector3(0, 1.48f, -4.16f);
                        break;

                    case (int)RoleInfo.CareerType.NIU_MO:
                        instantModel.transform.position = new Vector3(0, 1.5f, -4.19f);
                        break;
                    case (int)RoleInfo.CareerType.TU_JIAN:
                        instantModel.transform.position = new Vector3(0, 1.39f, -4.03f);
                        break;
                    case (int)RoleInfo.CareerType.HU_WANG:
                        instantModel.transform.position = new Vector3(0, 1.4f, -4.16f);
                        break;
                }
            }
            else
            {
                instantModel.GetComponent<Animation>().CrossFade("nox");
            }

            CharacterController cc = instantModel.AddComponent<CharacterController>();

            return model;
        }
        /// <summary>
        /// Clears the player objects registered by InitData and destroys each non-null model before
        /// emptying the list, so the next InitData starts again from slot 0.
        /// </summary>
        public void RemoveAvatar()
        {
            ObjectContainer.DestroyAllPlayers();
            for (int i = 0, icount = avatarlist.Count; i < icount; i++)
            {
                if (avatarlist[i] != null)
                {
                    avatarlist[i].DestroyModel();
                }
            }
            avatarlist.Clear();
        }

        /// <summary>
        /// Seven slots indexed by creation order in CreateAvatar: one for the top entry, then a
        /// left/right pair for each following rank.
        /// </summary>
        private Vector3[] RankPosition = 
        {
            //第一
            new Vector3(0,2f,-4.16f), 
            //第二
            new Vector3(2.12f,1.26f,-3.67f), new Vector3(-2.13f, 1.26f, -3.67f),
			//第三
            new Vector3(3.73f,0.84f,-2.06f), new Vector3(-3.73f,0.84f,-2.06f),
			//第四
            new Vector3(4.38f,0.27f,0.03f), new Vector3(-4.34f,0.27f,0.03f)					
        };

        /// <summary>
        /// Rebuilds the podium from a ranking response: old avatars are removed first, then each
        /// entry in list order becomes an avatar, so list position is podium position.
        /// </summary>
        public void InitData(RankingModelResponse dataMsg)
        {
            RemoveAvatar();

            int tmplist = dataMsg.list.Count;
            for (int j = 0; j < tmplist; j++)
            {
                RankingModelResponse.ModelInfo info = dataMsg.list[j];

                string chestModel = string.Empty;
                string weaponModel = string.Empty;

                // Fashion items pick outfit overrides by smalltype: 1 sets the weapon mesh and 2
                // the chest mesh. A later item of the same smalltype replaces an earlier one, and
                // other smalltypes are ignored.
                int fashtionlist = info.fashions.Count;
                for (int i = 0; i < fashtionlist; i++)
                {
                    s_item_info.s_item_info_data itemData = s_item_info.GetDataById(info.fashions[i]);
                    if (itemData.smalltype == 1)
                    {
                        weaponModel = itemData.mesh;
                    }
                    else if (itemData.smalltype == 2)
                    {
                        chestModel = itemData.mesh;
                    }
                }

                Seed.Debuger.Log(info.nickname + " , " + info.equipment.head);
                // The career comes from the head item's requireCareer, which CreateAvatar uses to
                // choose the body.
                int career = s_item_info.GetDataById(info.equipment.head).requireCareer;
                Model model = CreateAvatar(career, info.equipment.head, info.equipment.chest, info.equipment.ring,
                    info.equipment.shoes, info.equipment.necklace, info.equipment.weapon, chestModel, weaponModel);

                // Wings are added only when the wing id resolves to a table entry.
                s_wing_info.s_wing_info_data wingInfo = s_wing_info.GetDataById(info.wing_id);
                if (wingInfo != null)
                {
                    ModelFact.CreateWing(wingInfo.model_id, model, career);
                }

                // Registering under role_id lets RemoveAvatar's DestroyAllPlayers clear it later.
                PlayerObject preplayer = new PlayerObject(info.role_id, 0, 1, model);
                ObjectContainer.AddPlayerObject(info.role_id, preplayer);
                
                // The last list entry is the model CreateAvatar just appended; its server_id is
                // what moveOnscene reads back when the avatar is clicked.
                ActorCollider actorc = avatarlist[avatarlist.Count - 1].baseModel.AddComponent<ActorCollider>();
                actorc.server_id = info.role_id;

                // Blood bar, name and VIP marker are attached only when the blood frame exists;
                // lindex is the avatar's list index.
                if (ActorBloodFrame.Instance != null)
                {
                    int lindex = avatarlist.Count - 1;

                    GameObject blood = ActorBloodFrame.Instance.AddActorBlood(info.role_id, avatarlist[lindex].baseModel, 10, 1, 0, 2.3f);
                    ActorBloodFrame.Instance.AddActorName(info.role_id, avatarlist[lindex].baseModel, info.nickname, UnityEngine.Color.white, lindex, 0);
                    
					if (info.vip > 0)
					{
						// The VIP effect prefab is chosen by appending the VIP level to its name.
						UnityEngine.Object prefab = App.game.resMgr.Instantiate("fx_ui_vip"+info.vip,false);
						GameObject vipobj = prefab as GameObject;
						ActorBloodFrame.Instance.AddVip(info.role_id, avatarlist[lindex].baseModel, vipobj, 0);
					}

                    // Title lookups use the rank (j + 1) for level, achievement-point and glory
                    // lists with type codes 2, 3 and 4, but info.value for single-match and
                    // samsara lists with type code 1.
                    switch (RankingUIFrame.Instance.nowType)
                    {
                        case RankingType.LEVEL:
                            string titlePrefab = CommonTools.GetTitleUIPrefabByTypeAndCondition(2, j + 1);
                            if (titlePrefab != null)
                            {
                            }
                            break;
						case RankingType.RANK_ACHIVE_POINT:
							string titlePrefab1 = CommonTools.GetTitleUIPrefabByTypeAndCondition(3, j + 1);
							if (titlePrefab1 != null)
							{
							}
							break;
						case RankingType.RANK_GLORY:
							string titlePrefab2 = CommonTools.GetTitleUIPrefabByTypeAndCondition(4, j + 1);
							if (titlePrefab2 != null)
							{
							}
							break;
						case RankingType.SINGLEMATCH:
						case RankingType.RANK_SAMSARA:
							string titlePrefab3 = CommonTools.GetTitleUIPrefabByTypeAndCondition(1,info.value);
							if (titlePrefab3 != null)
							{
							}
							break;
                    }
                }

            }
            // Called once after all entries are built, including when the list is empty.
            ConnectingFrame.EndConnect();
        }
			

        /// <summary>
        /// Only actions with id 1 are handled; they are treated as one-point clicks whose screen
        /// position goes to moveOnscene.
        /// </summary>
        private void captureInputAction(InputAction inputAction)
        {
            if (inputAction.id == 1)
            {
                InputOnePointClickAction clickAction = inputAction as InputOnePointClickAction;
                moveOnscene(clickAction.screenPos);
            }
        }
        /// <summary>
        /// Runs two raycasts at the click. The first goes from the UI camera against the GUI layer,
        /// and a hit there ends handling so clicks on UI don't pick avatars. The second goes from
        /// the main camera against the Player layer. A RaycastHit left at its default has a zero
        /// point, which is read as no hit.
        /// </summary>
        private void moveOnscene(Vector3 screenPos)
        {
            Camera UICamera = App.game.guiMgr.UICamera;

            int layer = 1 << LayerMask.NameToLayer("GUI");
            Ray ray = UICamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
            RaycastHit hit = new RaycastHit();
            Physics.Raycast(ray, out hit, 5000, layer);
            if (!hit.point.Equals(Vector3.zero))
            {
                return;
            }

            Camera MainCamera = App.game.sceneMgr.sceneCamera.MainCamera;

            int mask = 1 << LayerMask.NameToLayer("Player");
            Ray ray1 = MainCamera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
            RaycastHit hit1 = new RaycastHit();
            Physics.Raycast(ray1, out hit1, 5000, mask);

            if (!hit1.point.Equals(Vector3.zero) && hit1.collider.gameObject.GetComponent<ActorCollider>() != null)
            {
                ActorCollider player1 = hit1.collider.gameObject.GetComponent<ActorCollider>();
                // Clicking another player's avatar requests their profile by role id; the local
                // user's own avatar is ignored.
                if (player1.server_id != App.game.localUserData.UserID)
                {
                    MsgProfile.SendProfileInfo(player1.server_id);
                }
            }
        }
    }
}
