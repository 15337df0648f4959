/*
 * Drives a battle scene from a per-map JSON wave table. The MapID setter parses waves and cliffs
 * into NPC groups and trigger volumes, PreloadRes turns each group into a preload batch, and
 * LoadingFinish builds the trigger objects and lets group timers run. A group is spawned when its
 * trigger is touched, when its condition timeout runs out, or through RefreshGroup; a group with a
 * camera roam first hands control to the camera and spawns on the next Update. Monsters are queued
 * in monsterCacheList and taken one per frame, while props, passes and gates are created at once.
 * Update also fades the looping scene music in and out around roams and plays a born sound after
 * its configured delay.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// SendFallingOffCliff and SendRefreshGroup are virtual and empty in this class, so a derived
    /// state can override them to report those events.
    /// </summary>
    class BattleSceneState : SceneState
    {
        /// <summary>
        /// Set by LoadingFinish. Until then Update skips updateGroup, so condition-0 timeouts do
        /// not count down while the scene is loading.
        /// </summary>
        bool isUpdate;
        /// <summary>
        /// Group whose spawn RefreshGroup deferred for a camera roam. Update spawns it on the next
        /// frame, and FinishRoamCheckTalk runs CheckTalk for it.
        /// </summary>
        int roamInitNpcGroupId;
        /// <summary>
        /// First configured npc id of the last deadRoam position met in an ordinary wave. It is
        /// reset to 0 each time MapID is set, and spawner waves never set it.
        /// </summary>
        public int clientDeadRoamNpcId;
        /// <summary>
        /// AudioSource on the object named "main" that plays the scene music. It stays null if the
        /// music prefab fails to instantiate, and Update then returns right after base.Update.
        /// </summary>
        AudioSource soundSrc;
        /// <summary>
        /// Also serves as the current fade-in volume. Update raises it by deltaTime × 0.25 up to
        /// 0.25 and writes it to the source.
        /// </summary>
        public float beginSoundVolTime;
        /// <summary>
        /// Fade-out volume. RefreshGroup starts it at the current fade-in value, and Update lowers
        /// it by deltaTime × 0.25 each frame while it is above zero.
        /// </summary>
        public float endSoundVolTime;
        public float endChangeSoundVolTime;
        /// <summary>
        /// Both the music's full volume and its fade rate per second. At 60 fps each frame adds
        /// about 0.0167 × 0.25 ≈ 0.0042, so a fade from 0 reaches 0.25 after 60 frames, about one
        /// second.
        /// </summary>
        const float changeSoundVolTime = 0.25f;
        const float endCameraRoamTime = 1f;
        /// <summary>
        /// All NPC groups of the current map keyed by group id, rebuilt by the MapID setter.
        /// Spawner waves add generated ids such as 3100 and 3101–3130 next to the ids read from
        /// ordinary waves.
        /// </summary>
        public Dictionary<int, NPCGroup> npcGroupDic = new Dictionary<int, NPCGroup>();

        /// <summary>
        /// Monsters waiting to be handed out. Update takes one entry per frame from the front, so
        /// the spawns of a large group are spread over several frames.
        /// </summary>
        List<MonsterCache> monsterCacheList = new List<MonsterCache>();

        /// <summary>
        /// One pending monster: its server net id, npc id and owning group, an optional aggro
        /// target set later through SetCacheTarget, and the position record that holds its
        /// transform and HP.
        /// </summary>
        class MonsterCache
        {
            public long netId;
            public int npcId;
            public int groupId;
            public long targetId;
            public NPCPosition pos;
        }

        // NET id
        long NetNetId = 1;

        protected static int npcNetid = 1000;

        /// <summary>
        /// Spawned passes keyed by net id. The ids come from NpcPos.netId in multiplayer PVE, or
        /// from the local NetNetId counter on the client path.
        /// </summary>
        protected Dictionary<long, PassInfo> npcPassDic = new Dictionary<long, PassInfo>();

        /// <summary>
        /// Stays 1 until MapID is assigned. It also selects the scene music row and is passed to
        /// the task talk check.
        /// </summary>
        protected int mapId = 1;
        /// <summary>
        /// One-shot flag from RefreshGroup telling the next Update to spawn the deferred roam
        /// group.
        /// </summary>
        bool isCameraRoam = false;
        /// <summary>
        /// bornSoundPlay arms a single play of bornSound, and bornSoundTime counts up to the delay
        /// held in bornSoundTimeB.
        /// </summary>
        bool bornSoundPlay = false;
        float bornSoundTime = 0;
        float bornSoundTimeB = 0;
        string bornSound = string.Empty;

        public BattleSceneState(string name, SceneMgr mgr) : base(name, mgr) { }

        /// <summary>
        /// Attaches an aggro target to a monster that is still in the cache, matched by net id;
        /// only the first match changes. An id that has already left the cache is ignored, so the
        /// target only takes effect if set before Update dequeues that entry.
        /// </summary>
        public void SetCacheTarget(long netId, long targetId)
        {
            for (int i = 0, max = monsterCacheList.Count; i < max; i++)
            {
                if (monsterCacheList[i].netId == netId)
                {
                    monsterCacheList[i].targetId = targetId;
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the map's music prefab only to borrow its clip. The prefab's own AudioSource is
        /// disabled, and the clip moves to the "main" AudioSource, muted and looping, for Update to
        /// fade in.
        /// </summary>
        public override void RegisterRes()
        {
            base.RegisterRes();

            s_scene_list.s_scene_list_data data = s_scene_list.GetDataById(mapId);
            string obj = data.sound;
            GameObject _go = App.game.resMgr.Instantiate(obj, false) as GameObject;
			if (_go != null)
			{
				_go.GetComponent<AudioSource>().enabled = false;
				AudioClip _clip = _go.GetComponent<AudioSource>().clip;
				soundSrc = GameObject.Find("main").GetComponent<AudioSource>();
				soundSrc.clip = _clip;
				soundSrc.volume = 0f;
				beginSoundVolTime = 0f;
				soundSrc.loop = true;
				// Switching an enabled source off and on restarts playback with the new clip. A
				// disabled source stays disabled.
				if (soundSrc.enabled)
				{
					soundSrc.enabled = false;
					soundSrc.enabled = true;
				}
			}
        }

        public override void Start()
        {
            base.Start();
            // Turns on pooling in the resource manager once the battle state starts.
            App.game.resMgr.resPoolMgr.Enable = true;
        }

        /// <summary>
        /// Runs in this order each frame: music fades, then the deferred roam spawn with born sound
        /// scheduling, then group timers, then one cached monster.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // Without a music source none of the per-frame work below runs, including group timers
            // and the monster cache.
            if(soundSrc == null)
            {
                return;
            }
            if (beginSoundVolTime < changeSoundVolTime)
            {
                beginSoundVolTime += Time.deltaTime * changeSoundVolTime;
                if (beginSoundVolTime >= changeSoundVolTime)
                {
                    beginSoundVolTime = changeSoundVolTime;
                }
                soundSrc.volume = beginSoundVolTime;
            }
        
            // endSoundVolTime is only positive after RefreshGroup has started a roam, and while it
            // is the volume follows it down toward zero.
            if(endSoundVolTime > 0)
            {
                endSoundVolTime -= Time.deltaTime * changeSoundVolTime;
                if (endSoundVolTime <= 0)
                {
                    soundSrc.volume = 0;
                }
                soundSrc.volume = endSoundVolTime;
            }

            if (isCameraRoam == true)
            {
                // Runs on the frame after RefreshGroup, when CameraRome has already set the
                // camera's roam finish handle, so FinishRoamCheckTalk will see these monsters.
                NPCGroup group = npcGroupDic[roamInitNpcGroupId];
                initNpc(group.id, ref group.playerObjects);
                isCameraRoam = false;

                // Finds the first type-7 npc among the roamed group's npcType 0 positions and arms
                // its born sound, delayed by its bornSoundDelay. If there is none, no born sound
                // is armed.
                int npcLenth = npcGroupDic[roamInitNpcGroupId].npcs.Count;
                s_npc_info.s_npc_info_data data = null;
                for (int i = 0; i < npcLenth; i++)
                {
                    if (npcGroupDic[roamInitNpcGroupId].npcs[i].npcType == 0)
                    {
                        data = s_npc_info.GetDataById(npcGroupDic[roamInitNpcGroupId].npcs[i].npc);
                        if (data.type == 7)
                        {
                            bornSound = data.bornSound;
                            bornSoundTime = 0;
                            bornSoundTimeB = data.bornSoundDelay;
                            bornSoundPlay = true;
                            break;
                        }
                    }
                }
            }

            // bornSoundTime counts up to bornSoundTimeB. Once it gets there the sound prefab is
            // instantiated and bornSoundPlay clears itself, so the sound plays once per roam. With
            // a delay of 0 it plays on the same frame it is armed.
            if (bornSoundTime < bornSoundTimeB)
            {
                bornSoundTime += Time.deltaTime;
            }
            else
            {
                if (bornSoundPlay == true)
                {
                    bornSoundPlay = false;
                    GameObject _go = App.game.resMgr.Instantiate(bornSound, false) as GameObject;
                }
            }

			if (this.isUpdate) {
                updateGroup ();
			}

            // One cached monster per frame. Single-player PVE creates it here, with any target
            // from SetCacheTarget. Multiplayer PVE already created it in initNpc, so there the
            // entry only serves the talk check.
            if (monsterCacheList.Count > 0)
            {
                MonsterCache mc = monsterCacheList[0];

                if (App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle)
                {
                    CreateMonster(mc.netId, mc.npcId, mc.pos, mc.targetId);
                }
                // When the last entry leaves the queue, its group gets CheckTalk, unless that
                // group has a camera roam, in which case FinishRoamCheckTalk does it after the
                // roam. Only the last entry's group is checked.
                if(monsterCacheList.Count == 1)
                {
                    if (npcGroupDic[mc.groupId].cameraRoamIdex <= 0)
                    {
                        CheckTalk(mc.groupId);
                    }
                }
                monsterCacheList.RemoveAt(0);
            }
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
        }

        public override void LoadingFinish()
        {
            base.LoadingFinish();
            // Marks loading as done. Group timers start running, and trigger objects are built
            // from npcTriggerDic, which the MapID setter must already have filled.
            this.isUpdate = true;
            initTrigger();
        }

        protected override void OnResourceLoaded(string group)
        {
            // GetPreloadOrder holds group ids in the order PreloadRes set them, so the scene
            // reports loading success once the first group's resources are in. The other groups
            // are not waited for here.
            if (group == GetPreloadOrder()[0])
            {
                MsgScene.SendLoadingSceneSuccess();
            }
        }

        /// <summary>
        /// Stores server-assigned runtime values on the position with the given id. Unknown groups
        /// and unmatched positions are ignored. Spawner groups share position records, so writing
        /// through one group also changes what every group holding that record will spawn.
        /// </summary>
        public void setNpcInfo(int groupId, int positionId, int npcId, long netId, int battlegroup, int hp)
        {
            if (!npcGroupDic.ContainsKey(groupId))
            {
                return;
            }
            NPCGroup group = npcGroupDic[groupId];
            foreach (NPCPosition pos in group.npcs)
            {
                if (pos.positionId == positionId)
                {
                    pos.npc = npcId;
                    pos.netId = netId;
                    pos.battlegroup = battlegroup;
                    pos.hp = hp;
                    break;
                }
            }
        }

        /// <summary>
        /// Counts positions with npcType 0 across all groups. A position record shared by several
        /// spawner groups is counted once for each group that holds it.
        /// </summary>
        public int GetNPCCount()
        {
            int value = 0;
            foreach (NPCGroup npcg in npcGroupDic.Values)
            {
                for (int i = 0, max = npcg.npcs.Count; i < max; ++i)
                {
                    if (npcg.npcs[i].npcType == 0)
                    {
                        value++;
                    }
                }
            }
            return value;
        }

        public Dictionary<int, NPCTrigger> npcTriggerDic = new Dictionary<int, NPCTrigger>();

        /// <summary>
        /// Setting the map rebuilds all NPC groups and triggers from the map's JSON wave table, so
        /// it must run before PreloadRes and LoadingFinish, which read what it builds. A map id
        /// with no s_scene_info row leaves both dictionaries empty.
        /// </summary>
        public int MapID
        {
            get
            {
                return mapId;
            }
            set
            {
                mapId = value;
                // Both dictionaries are cleared before parsing, so no group or trigger from a
                // previous map survives a map change.
                npcTriggerDic.Clear();
                npcGroupDic.Clear();
                clientDeadRoamNpcId = 0;

                s_scene_info.s_scene_info_data data = s_scene_info.GetDataById(mapId);
                if (data != null)
                {

                    Debuger.Log("Set Map ID : " + data.info);

                    string str = data.info;
                    // The info text is a JSON object keyed by the row's id, holding a "wave" array
                    // of group definitions and a "cliff" array of fall volumes.
                    JSONObject json__ = JSONObject.Parse (data.info);
                    JSONObject wave__ = json__.GetObject (data.id.ToString ());
                    if (wave__ != null)
                    {
                        JSONArray mapData = wave__.GetArray ("wave");

                        for (int i = 0; i < mapData.Length; i++)
                        {
                            JSONObject obj = mapData [i].Obj;
                            // A loop value above 1000 marks a spawner wave with loop % 1000 slots,
                            // so 1003 gives 3. Any other value builds one ordinary group and
                            // stores loop unchanged.
                            int loop = (int)obj.GetNumber ("loop");
							if (loop > 1000) {
								//刷怪功能
								int monsterCount = loop % 1000;
								// Positions are parsed once and then shared by reference among all
								// groups generated from this wave.
								List<NPCPosition> monsterPos = new List<NPCPosition> ();
								JSONArray monsters = obj.GetArray ("npcs");
								for (int j = 0; j < monsters.Length; j++)
								{
									JSONObject poss = monsters [j].Obj;
									NPCPosition npcPos = new NPCPosition ();
									npcPos.positionId = (int)poss.GetNumber ("id");
									// Coordinates are stored as whole hundredths. The number is
									// truncated to int and then divided by 100, so 1250 becomes
									// 12.5, and so does 1250.7.
									float px = (int)poss.GetNumber("x")/100f;
									float py = (int)poss.GetNumber("y")/100f;
									float pz = (int)poss.GetNumber("z")/100f;

									npcPos.postion = new Vector3(px, py, pz);

									float rotationX = (int)poss.GetNumber("rotationX")/100f;
									float rotationY = (int)poss.GetNumber("rotationY")/100f;
									float rotationZ = (int)poss.GetNumber("rotationZ")/100f;
									float rotationW = (int)poss.GetNumber("rotationW")/100f;
									npcPos.rotation = new Quaternion (rotationX, rotationY, rotationZ, rotationW);

									npcPos.npcType = (int)poss.GetNumber("npcType");

									npcPos.npcId = new List<int> ();
									// npcId and npcRate are comma lists read with int.Parse. An
									// empty or non-numeric entry throws a FormatException and ends
									// the setter there.
									string[] npcIdArray = poss.GetString("npcId").Split(',');
									for (int j2 = 0; j2 < npcIdArray.Length; j2++)
									{
										npcPos.npcId.Add(int.Parse (npcIdArray [j2]));
									}

									npcPos.npcRate = new List<int> ();
									string[] npcRateArray = poss.GetString("npcRate").Split(',');
									for (int j3 = 0; j3 < npcRateArray.Length; j3++)
									{
										npcPos.npcRate.Add(int.Parse (npcRateArray [j3]));
									}

									npcPos.hateGroup = new List<int> ();
									// hateGroup may be a comma string or a plain number. The
									// string form is tried first, and the number form is the
									// fallback; hateValue below works the same way.
									if (!string.IsNullOrEmpty (poss.GetString ("hateGroup"))) {
										string[] hateArray = poss.GetString("hateGroup").Split(',');
										for (int j4 = 0; j4 < hateArray.Length; j4++)
										{
											npcPos.hateGroup.Add(int.Parse (hateArray [j4]));
										}
									}
									else if(poss.GetNumber("hateGroup") != null)
									{
										npcPos.hateGroup.Add((int)poss.GetNumber("hateGroup"));
									}
									npcPos.hateVal = new List<int> ();
									if (!string.IsNullOrEmpty (poss.GetString ("hateValue"))) {
										string[] hateValArray = poss.GetString("hateValue").Split(',');
										for (int j5 = 0; j5 < hateValArray.Length; j5++)
										{
											npcPos.hateVal.Add(int.Parse (hateValArray [j5]));
										}
									}
									else if(poss.GetNumber("hateValue") != null)
									{
										npcPos.hateVal.Add((int)poss.GetNumber("hateValue"));
									}
									// Any positive number turns on deadRoam or lockRotation; zero
									// or below leaves them off.
									npcPos.deadRoam = poss.GetNumber ("deadRoam") > 0 ? true : false;
									npcPos.lockRotation = poss.GetNumber ("lockRotation") > 0 ? true : false;

									monsterPos.Add (npcPos);
								}

								int id = (int)obj.GetNumber ("id");
								int conditionTimeout = (int)obj.GetNumber ("conditionTimeout");
								// One head group per slot with id = 1000 × (wave id + 1) + slot ×
								// 100, so wave id 2, slot 1 gives 3100. It keeps the wave's
								// condition, timeout, finish and camera roam, and spawns only that
								// slot's position.
								for (int j = 0; j < monsterCount; j++) {
									NPCGroup npcGroup = new NPCGroup ();
									npcGroup.id = 1000 * (id + 1) + j*100;
									npcGroup.loop = 0;
									npcGroup.condition = (int)obj.GetNumber ("condition");
									npcGroup.conditionId = (int)obj.GetNumber ("conditionId");
									npcGroup.conditionTimeout = conditionTimeout;
									npcGroup.finish = (int)obj.GetNumber ("finish");
									npcGroup.cameraRoamIdex = (int)obj.GetNumber ("bornRoam");
									npcGroup.type = 1;

									// Condition-2 groups hang off a trigger volume. The first such
									// group creates the trigger from the wave's "trigger" object,
									// and later groups with the same conditionId are appended to
									// its triggerGroup. The lookup uses conditionId while the
									// entry is stored under the trigger's own id, so the two must
									// be equal for later groups to be appended.
									if (npcGroup.condition == 2)
									{
										if (!npcTriggerDic.ContainsKey(npcGroup.conditionId))
										{
											JSONObject trigger = obj.GetObject("trigger");
											NPCTrigger nt = new NPCTrigger();
											nt.id = (int)trigger.GetNumber("id");
											nt.type = (int)trigger.GetNumber("type");
											nt.x = (int)trigger.GetNumber("x") / 100f;
											nt.y = (int)trigger.GetNumber("y") / 100f;
											nt.z = (int)trigger.GetNumber("z") / 100f;
											nt.rotationX = (int)trigger.GetNumber("rotationX") / 100f;
											nt.rotationY = (int)trigger.GetNumber("rotationY") / 100f;
											nt.rotationZ = (int)trigger.GetNumber("rotationZ") / 100f;
											nt.sizeX = (int)trigger.GetNumber("sizeX") / 100f;
											nt.sizeY = (int)trigger.GetNumber("sizeY") / 100f;
											nt.radius = (int)trigger.GetNumber("radius") / 100f;
											// Triggers from spawner waves are never cliffs,
											// whatever the JSON holds.
											nt.isCliff = false;
											nt.triggerGroup = new List<int>();
											nt.triggerGroup.Add(npcGroup.id);
											this.npcTriggerDic.Add(nt.id, nt);
										}
										else
										{
											this.npcTriggerDic[npcGroup.conditionId].triggerGroup.Add(npcGroup.id);
										}
									}

									npcGroup.npcs = new List<NPCPosition> ();
									npcGroup.npcs.Add(monsterPos[j]);

									// Dictionary.Add throws on a duplicate key, so generated ids
									// must not clash with the ids of other waves.
									npcGroupDic.Add (npcGroup.id, npcGroup);
								}

								// Thirty follow-up groups per slot, each with condition 1 on the
								// previous id: 3100 is followed by 3101 (conditionId 3100) up to
								// 3130 (conditionId 3129). Each spawns one position picked at
								// random from the wave's positions at load time, so the pick is
								// fixed until MapID is set again.
								for (int j = 0; j < monsterCount; j++) {
									for (int i2 = 0; i2 < 30; i2++) {
										NPCGroup npcGroup = new NPCGroup ();
										npcGroup.id = 1000 * (id + 1) + j * 100 + i2 + 1;
										npcGroup.loop = 0;
										npcGroup.condition = 1;
										npcGroup.conditionId = 1000 * (id + 1) + j * 100 + i2;
										npcGroup.conditionTimeout = conditionTimeout;
										npcGroup.finish = 0;
										npcGroup.cameraRoamIdex = 0;
										npcGroup.type = 1;
										npcGroup.npcs = new List<NPCPosition> ();
										npcGroup.npcs.Add (monsterPos[UnityEngine.Random.Range(0, monsterPos.Count)]);
										npcGroupDic.Add (npcGroup.id, npcGroup);
									}
								}
							} else {
								// Ordinary wave: one group whose fields come straight from the
								// JSON, with type 0 instead of the spawner groups' type 1.
								NPCGroup npcGroup = new NPCGroup ();
								npcGroup.id = (int)obj.GetNumber ("id");
								npcGroup.loop = (int)obj.GetNumber ("loop");
								npcGroup.condition = (int)obj.GetNumber ("condition");
								npcGroup.conditionId = (int)obj.GetNumber ("conditionId");
								npcGroup.conditionTimeout = (int)obj.GetNumber ("conditionTimeout");
								npcGroup.finish = (int)obj.GetNumber ("finish");
								npcGroup.cameraRoamIdex = (int)obj.GetNumber ("bornRoam");
								npcGroup.type = 0;
								if (npcGroup.condition == 2)
								{
									if (!npcTriggerDic.ContainsKey(npcGroup.conditionId))
									{
										JSONObject trigger = obj.GetObject("trigger");
										NPCTrigger nt = new NPCTrigger();
										nt.id = (int)trigger.GetNumber("id");
										nt.type = (int)trigger.GetNumber("type");
										nt.x = (int)trigger.GetNumber("x") / 100f;
										nt.y = (int)trigger.GetNumber("y") / 100f;
										nt.z = (int)trigger.GetNumber("z") / 100f;
										nt.rotationX = (int)trigger.GetNumber("rotationX") / 100f;
										nt.rotationY = (int)trigger.GetNumber("rotationY") / 100f;
										nt.rotationZ = (int)trigger.GetNumber("rotationZ") / 100f;
										nt.sizeX = (int)trigger.GetNumber("sizeX") / 100f;
										nt.sizeY = (int)trigger.GetNumber("sizeY") / 100f;
										nt.radius = (int)trigger.GetNumber("radius") / 100f;
										// Unlike spawner triggers, these read isCliff from the
										// JSON. A positive value makes bumpTrigger treat the
										// volume as a cliff.
										int iscliff = (int)trigger.GetNumber("isCliff");
										nt.isCliff = iscliff > 0 ? true : false;
										nt.triggerGroup = new List<int>();
										nt.triggerGroup.Add(npcGroup.id);
										this.npcTriggerDic.Add(nt.id, nt);
									}
									else
									{
										this.npcTriggerDic[npcGroup.conditionId].triggerGroup.Add(npcGroup.id);
									}
								}

								npcGroup.npcs = new List<NPCPosition> ();
								// Same position parsing as the spawner branch, except that
								// deadRoam positions also set clientDeadRoamNpcId.
								JSONArray npcs = obj.GetArray ("npcs");
								for (int j = 0; j < npcs.Length; j++) {
									JSONObject poss = npcs [j].Obj;
									NPCPosition npcPos = new NPCPosition ();
									npcPos.positionId = (int)poss.GetNumber ("id");
									float px = (int)poss.GetNumber ("x") / 100f;
									float py = (int)poss.GetNumber ("y") / 100f;
									float pz = (int)poss.GetNumber ("z") / 100f;

									npcPos.postion = new Vector3 (px, py, pz);

									float rotationX = (int)poss.GetNumber ("rotationX") / 100f;
									float rotationY = (int)poss.GetNumber ("rotationY") / 100f;
									float rotationZ = (int)poss.GetNumber ("rotationZ") / 100f;
									float rotationW = (int)poss.GetNumber ("rotationW") / 100f;
									npcPos.rotation = new Quaternion (rotationX, rotationY, rotationZ, rotationW);

									npcPos.npcType = (int)poss.GetNumber ("npcType");

									npcPos.npcId = new List<int> ();
									string[] npcIdArray = poss.GetString ("npcId").Split (',');
									Debuger.Log ("npcId : " + poss.GetString ("npcId"));

									for (int l = 0; l < npcIdArray.Length; l++) {
										npcPos.npcId.Add (int.Parse (npcIdArray [l]));
									}

									npcPos.npcRate = new List<int> ();
									string[] npcRateArray = poss.GetString ("npcRate").Split (',');
									for (int l = 0; l < npcRateArray.Length; l++) {
										npcPos.npcRate.Add (int.Parse (npcRateArray [l]));
									}

									npcPos.hateGroup = new List<int> ();
									if (!string.IsNullOrEmpty (poss.GetString ("hateGroup"))) {
										Debuger.Log ("hateGroup : " + poss.GetString ("hateGroup"));
										string[] hateArray = poss.GetString ("hateGroup").Split (',');
										for (int l = 0; l < hateArray.Length; l++) {
											npcPos.hateGroup.Add (int.Parse (hateArray [l]));
										}
									}
									else if (poss.GetNumber ("hateGroup") != null) {
										npcPos.hateGroup.Add ((int)poss.GetNumber ("hateGroup"));
									}
									npcPos.hateVal = new List<int> ();
									if (!string.IsNullOrEmpty (poss.GetString ("hateValue"))) {
										string[] hateValArray = poss.GetString ("hateValue").Split (',');
										for (int l = 0; l < hateValArray.Length; l++) {
											npcPos.hateVal.Add (int.Parse (hateValArray [l]));
										}
									}
									else if (poss.GetNumber ("hateValue") != null) {
										npcPos.hateVal.Add ((int)poss.GetNumber ("hateValue"));
									}
									npcPos.deadRoam = poss.GetNumber ("deadRoam") > 0 ? true : false;
									npcPos.lockRotation = poss.GetNumber ("lockRotation") > 0 ? true : false;

									// A later deadRoam position overwrites an earlier one, and
									// only the first id of its npcId list is kept.
									if (npcPos.deadRoam) {
										clientDeadRoamNpcId = npcPos.npcId [0];
									}

									npcGroup.npcs.Add (npcPos);
								}

								npcGroupDic.Add(npcGroup.id, npcGroup);
							}
                        }

                        // Cliff volumes share npcTriggerDic with group triggers but carry no
                        // triggerGroup. A cliff id equal to an existing trigger id makes Add
                        // throw.
                        JSONArray cliffData = wave__.GetArray("cliff");
                        for (int i = 0; i < cliffData.Length; i++)
                        {
                            JSONObject obj = cliffData[i].Obj;
                            NPCTrigger trigger = new NPCTrigger();
                            trigger.id = (int)obj.GetNumber("id");
                            trigger.type = (int)obj.GetNumber("type");
                            trigger.x = (int)obj.GetNumber("x") / 100f;
                            trigger.y = (int)obj.GetNumber("y") / 100f;
                            trigger.z = (int)obj.GetNumber("z") / 100f;
                            trigger.rotationX = (int)obj.GetNumber("rotationX") / 100f;
                            trigger.rotationY = (int)obj.GetNumber("rotationY") / 100f;
                            trigger.rotationZ = (int)obj.GetNumber("rotationZ") / 100f;
                            trigger.sizeX = (int)obj.GetNumber("sizeX") / 100f;
                            trigger.sizeY = (int)obj.GetNumber("sizeY") / 100f;
                            trigger.radius = (int)obj.GetNumber("radius") / 100f;
                            trigger.isCliff = true;
                            this.npcTriggerDic.Add(trigger.id, trigger);
                        }
                    }
                }

                Debuger.Log("finish loaded : " + npcGroupDic.Count);
            }
        }
        
        /// <summary>
        /// Passed with mapId to TaskMgr.CheckPVETalk; it stays -1 until set.
        /// </summary>
        protected int duplicateId = -1;
        public int DuplicateId
        {
            get
            {
                return duplicateId;
            }
            set
            {
                duplicateId = value;
            }
        }

        #region Client
        /// <summary>
        /// Empty here. bumpTrigger calls it just before making the local user fall.
        /// </summary>
        protected virtual void SendFallingOffCliff()
        {

        }
        /// <summary>
        /// Client-side spawn for one group, which creates only its passes through initNpcByClient.
        /// An unknown id logs a warning and returns.
        /// </summary>
        protected void RefreshGroupByClient(int groupId)
        {
            if (!npcGroupDic.ContainsKey(groupId))
            {
                Debuger.LogWarning("npcGroupDic doesn't contains " + groupId);
                return;
            }
            NPCGroup group = npcGroupDic[groupId];
            initNpcByClient(group.id, ref group.playerObjects);
        }
        /// <summary>
        /// Searches the triggers for the given id and refreshes each group listed on it on the
        /// client. bumpTrigger only calls this for non-cliff triggers, which are the ones with a
        /// triggerGroup.
        /// </summary>
        protected void CollisionTriggerByClient(int id)
        {
            foreach (NPCTrigger trigger in npcTriggerDic.Values)
            {
                if (trigger.id == id)
                {
                    for (int i = 0, max = trigger.triggerGroup.Count; i < max; i++)
                    {
                        RefreshGroupByClient(trigger.triggerGroup[i]);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Creates only npcType 2 passes, and only in single-player PVE, PassSceneState or
        /// GuildBattleSceneState. Each pass takes its net id from the local NetNetId counter, which
        /// starts at 1, and its pass id from the first configured npcId rather than a
        /// server-assigned value.
        /// </summary>
        protected void initNpcByClient(int groupId, ref List<long> playerObjects)
        {
            foreach (NPCPosition pos in npcGroupDic[groupId].npcs)
            {
                if(pos.npcType == 2)
                {
                    bool single = false;
                    if(App.game.sceneMgr.State is PveSceneState)
                    {
                        PveSceneState pss = App.game.sceneMgr.State as PveSceneState;
                        if (pss.isSingle)
                        {
                            single = true;
                        }
                    }
                    else if (App.game.sceneMgr.State is PassSceneState || App.game.sceneMgr.State is GuildBattleSceneState)
                    {
                        single = true;
                    }
                    if (single)
                    {
                        CreatePass(NetNetId++, pos.npcId[0], pos.postion, pos.rotation);
                    }
                }
            }
        }
        #endregion

        #region Server
        /// <summary>
        /// Server-driven spawn for one group, using the npc and netId values written by setNpcInfo.
        /// playerObjects is replaced with the net ids of every position in the group. npcType 0 and
        /// 4 are monsters, 1 props, 2 passes and 3 gates; any other type only gets its net id
        /// recorded.
        /// </summary>
        protected void initNpc(int groupId, ref List<long> playerObjects)
        {
            List<Vector3> monsterPositions = new List<Vector3>();
            playerObjects = new List<long>();
            foreach (NPCPosition NpcPos in npcGroupDic[groupId].npcs)
            {
                int npcId = NpcPos.npc;
                long netId = NpcPos.netId;
                playerObjects.Add(netId);
                #region NPC Type

                // Every monster goes into the cache. Multiplayer PVE also creates it at once
                // without a target, while single-player PVE waits for Update to dequeue it. Under
                // any state other than PveSceneState neither path creates it.
                if (NpcPos.npcType == 0 || NpcPos.npcType == 4)
                {
                    MonsterCache mc = new MonsterCache();
                    mc.netId = netId;
                    mc.npcId = npcId;
                    mc.groupId = groupId;
                    mc.pos = NpcPos;
                    monsterCacheList.Add(mc);
                    if(App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle == false)
                    { 
                        CreateMonster(netId, npcId, NpcPos);
                    }
                    Debuger.Log("Prepare to CreateMonsters : " + netId + " , " + npcId + " , " + NpcPos.postion);
                }
                else
                if (NpcPos.npcType == 1)
                {
                    CreateProps(netId, npcId, NpcPos.postion, NpcPos.rotation);
                }
                else
                if (NpcPos.npcType == 2)
                {
                    // Passes are created here only in multiplayer PVE; the single-player states
                    // create them in initNpcByClient.
                    if (App.game.sceneMgr.State is PveSceneState)
                    {
                        PveSceneState pss = App.game.sceneMgr.State as PveSceneState;
                        if (!pss.isSingle)
                        {
                            CreatePass(netId, npcId, NpcPos.postion, NpcPos.rotation);
                        }
                    }
                }
                else
                if (NpcPos.npcType == 3)
                {
                    // Gates take no net id; CreateGate marks them with -1.
                    CreateGate( NpcPos.postion, NpcPos.rotation);
                }
                #endregion
            }
        }
        /// <summary>
        /// Freezes play for a camera roam: input and auto attack stop, every AI pauses, the local
        /// player halts, and the HUD is hidden. FinishRoamCheckTalk, set as the roam finish handle,
        /// undoes each of these steps, so the two methods must be changed together.
        /// </summary>
        private void CameraRome(int groupId)
        {
            UIJoystick.Instance.Stop();
            JoyStickFrame.isAutoAttackLock = true;
            App.game.simulationMgr.RunAutoAttack = false;
            App.game.guiMgr.sendEvnet("AttackPressUp", null);
            PlayerObject player = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            foreach (PlayerObject p in ObjectContainer.playerObjects.Values)
            {
                if (p.aiMgr != null)
                {
                    p.aiMgr.Pause(true);
                }
            }
            ActorAction.StopMove(player.actorData.serverId, player.Position, player.Rotation);
            GameObject panel = App.game.guiMgr.default_panle;
            int subPanelCount = panel.transform.childCount;
            for (int i = 0; i < subPanelCount; i++)
            {
                // Health bars and the panels listed in FinishRoamCheckTalk are hidden by scaling
                // their first child to zero rather than deactivating them, and the joystick is
                // moved off the GUI layer. Both keep their objects alive for the restore.
                if (panel.transform.GetChild(i).gameObject.name.StartsWith("ActorBlood") || panel.transform.GetChild(i).gameObject.name.StartsWith("Connecting") || panel.transform.GetChild(i).gameObject.name.StartsWith("ChangeCharacter")
                    || panel.transform.GetChild(i).gameObject.name.StartsWith("BossShout") || panel.transform.GetChild(i).gameObject.name.StartsWith("GuideDialog"))
                {
                    panel.transform.GetChild(i).GetChild(0).localScale = Vector3.zero;
                }
                else if (panel.transform.GetChild(i).gameObject.name.StartsWith("joystick"))
                {
                    int uiLayer = LayerMask.NameToLayer("Default");
                    Transform[] ts = panel.transform.GetChild(i).GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in ts)
                    {
                        t.gameObject.layer = uiLayer;
                    }
                }
                else
                {
                    panel.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            
            // The handle is set before the roam starts, so the camera can call back when the roam
            // ends.
            App.game.sceneMgr.sceneCamera.roamFinishHandle = FinishRoamCheckTalk;
            App.game.sceneMgr.sceneCamera.RoamCamera(npcGroupDic[groupId].cameraRoamIdex);
            EffectBossBornFrame.Register(true);

            //显示BOSS名称
            List<NPCPosition> vct3 = npcGroupDic[groupId].npcs;
            // Looks for the first type-7 npc by its first configured id. If none is type 7, the
            // loop ends on the last position's data, and that npc's name is shown instead.
            int vct3Count = vct3.Count;
            s_npc_info.s_npc_info_data npcData = null;
            for (int i = 0; i < vct3Count; i++)
            {
                npcData = s_npc_info.GetDataById(npcGroupDic[groupId].npcs[i].npcId[0]);
                if (npcData.type == 7)
                {
                    break;
                }
            }
            string text = App.game.multiLangMgr.GetText(npcData.name);

            EffectBossBornFrame.Instance.SetBossName(text);
        }

        /// <summary>
        /// talkId is a group id. The npcs' runtime ids are checked against TaskMgr until one starts
        /// a task talk; that one sets the BornMonster stage and closes the joystick frame, and
        /// later npcs are skipped. If no TaskTalkFrame exists afterwards,
        /// ControlAllMonstersImmediately is called with false.
        /// </summary>
        void CheckTalk(int talkId)
        {
            bool isTalk = false;
            int npcId = 0;

            for (int i = 0; i < npcGroupDic[talkId].npcs.Count; i++)
            {
                npcId = npcGroupDic[talkId].npcs[i].npc;
                if (isTalk == false)
                {
                    isTalk = TaskMgr.Instance.CheckPVETalk(duplicateId, mapId, npcId);
                    if (isTalk)
                    {
                        TaskMgr.Instance.duplicateStage = TaskMgr.TaskDuplicateStage.BornMonster;
                        App.game.guiMgr.CloseFrame("joystick");
                        App.game.guiMgr.UnRegisterFrame("joystick", false);
                    }
                }
            }
            if (TaskTalkFrame.Instance == null)
            {
                ActorAction.ControlAllMonstersImmediately(false);
            }
        }

        /// <summary>
        /// Roam finish handler. It reverses CameraRome's HUD changes, runs the talk check for the
        /// roamed group, clears the roam handle and the boss frame, restarts the scene music from
        /// silence, and resumes AI and auto attack.
        /// </summary>
        public void FinishRoamCheckTalk()
        {
            GameObject panel = App.game.guiMgr.default_panle;
            int subPanelCount = panel.transform.childCount;
            for (int i = 0; i < subPanelCount; i++)
            {
                // Every child that matches neither name list is re-activated, including any that
                // was inactive before the roam.
                if (panel.transform.GetChild(i).gameObject.name.StartsWith("ActorBlood") || panel.transform.GetChild(i).gameObject.name.StartsWith("Connecting") || panel.transform.GetChild(i).gameObject.name.StartsWith("ChangeCharacter")
                    || panel.transform.GetChild(i).gameObject.name.StartsWith("BossShout") || panel.transform.GetChild(i).gameObject.name.StartsWith("GuideDialog"))
                {
                    panel.transform.GetChild(i).GetChild(0).localScale = Vector3.one;
                }
                else if (panel.transform.GetChild(i).gameObject.name.StartsWith("joystick"))
                {
                    int uiLayer = LayerMask.NameToLayer("GUI");
                    Transform[] ts = panel.transform.GetChild(i).GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in ts)
                    {
                        t.gameObject.layer = uiLayer;
                    }
                }
                else
                {
                    panel.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            CheckTalk(roamInitNpcGroupId);
            App.game.sceneMgr.sceneCamera.roamFinishHandle = null;
            EffectBossBornFrame.UnRegister();


            // Same music setup as RegisterRes. beginSoundVolTime goes back to 0, so Update fades
            // the music in again after the roam's fade-out.
            s_scene_list.s_scene_list_data data = s_scene_list.GetDataById(mapId);
            string obj = data.sound;
            GameObject _go = App.game.resMgr.Instantiate(obj, false) as GameObject;
            if (_go != null)
            {
                _go.GetComponent<AudioSource>().enabled = false;
                AudioClip _clip = _go.GetComponent<AudioSource>().clip;
                soundSrc = GameObject.Find("main").GetComponent<AudioSource>();
                soundSrc.clip = _clip;
                soundSrc.volume = 0f;
                beginSoundVolTime = 0f;
                soundSrc.loop = true;
                if (soundSrc.enabled)
                {
                    soundSrc.enabled = false;
                    soundSrc.enabled = true;
                }
            }

            // Resumes every AI that CameraRome paused.
            foreach (PlayerObject po in ObjectContainer.playerObjects.Values)
            {
                if (po.aiMgr != null)
                {
                    po.aiMgr.Pause(false);
                }
            }
            JoyStickFrame.isAutoAttackLock = false;
            // Auto attack resumes only if the joystick frame still exists and auto attack was
            // switched on.
            if (JoyStickFrame.Instance!=null && JoyStickFrame.isAutoAttack)
            {
                App.game.simulationMgr.RunAutoAttack = true;
            }
        }

        /// <summary>
        /// A gate is a trigger volume whose PropsTrigger net id is -1, which PropsTriggerCallBack
        /// treats as the scene-switch case. The guide points at the gate when the blood frame
        /// exists.
        /// </summary>
        protected void CreateGate(Vector3 position, Quaternion rotation)
        {
            GameObject gate = App.game.resMgr.Instantiate("fx_chuansongmen", false) as GameObject;
            if (gate != null)
            {
                gate.transform.position = position;
                gate.transform.rotation = rotation;

                BoxCollider bc = gate.AddComponent<BoxCollider>();
                bc.isTrigger = true;

                PropsTrigger pt = gate.AddComponent<PropsTrigger>();
                pt.netId = -1;
                pt.triggerCallBack = PropsTriggerCallBack;
                
                if(ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.SetGuideTarget(gate);
                }
            }
        }

        /// <summary>
        /// Builds a monster from a position record. HP and max HP both come from the record's hp,
        /// written by setNpcInfo. Config times are in milliseconds, so a bornEffectTime of 1500
        /// delays the born effect by 1.5 s.
        /// </summary>
        protected void CreateMonster(long netId, int npcId, NPCPosition NpcPos, long targetId = 0)
        {
            Debuger.Log("CreateMonsters : " + netId + " , " + npcId + " , " + NpcPos.postion);
            PlayerObject monster = ObjectFact.CreateMonsters(netId, npcId);
            monster.AddInfomation();
            monster.InitData(npcId);
            monster.actorData.HP = monster.actorData.HPMAX = NpcPos.hp;
            monster.Position = NpcPos.postion;
            monster.Rotation = NpcPos.rotation;
            monster.FindGround();
            s_npc_info.s_npc_info_data npcInfo = s_npc_info.GetDataById(npcId);
            monster.PlayBornEffectDelay(NpcPos.postion, npcInfo.bornEffectTime/1000f);

            //初始担负朝向
            PlayerObject local = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (local != null)
            {
                // Unless lockRotation is set, the monster turns to face the local player,
                // replacing the configured rotation. Without a local player the configured
                // rotation stays.
                if (!NpcPos.lockRotation)
                {
                    monster.Rotation = Quaternion.LookRotation(local.Position - monster.Position);
                }
            }

            //初始担负行为
            Vector3 pos = Vector3.zero;
            Quaternion rot = monster.Rotation;

            monster.SetNavigation();

            monster.actorData.Group = NpcPos.battlegroup;

            // The monster starts in a stop-move action tagged "breath", with a zero position and
            // the facing chosen above.
            GameAction ga = new GameStopMoveAction(pos, rot);
            ga.tag = "breath";
            monster.SetGameAction(ga);
            if (npcInfo != null && !string.IsNullOrEmpty(npcInfo.bornAni))
            {
                monster.PlayBornAniDelay(npcInfo.bornAni, npcInfo.bornAniTime/1000f);
            }

            if (MonsterGuide.Instance != null)
            {
                MonsterGuide.Instance.AddMonsterGuide(monster.model.baseModel.gameObject);
            }

            // npcType 4 marks a partner. Its server id goes into the static
            // PveSceneState.athenaId, so a later partner overwrites it.
            if(NpcPos.npcType == 4)
            {
                monster.isPartner = true;
                PveSceneState.athenaId = (int)monster.actorData.serverId;
            }

            // A target from SetCacheTarget is applied last, after navigation and the group are
            // set.
            if(targetId != 0)
            {
                monster.aiMgr.FinishChangeTarget(targetId);
            }
        }
        /// <summary>
        /// Spawns a touchable prop with a trigger collider and the prop's skill. Ids with no
        /// s_props_info row create nothing.
        /// </summary>
        protected void CreateProps(long netId, int id, Vector3 position, Quaternion rotation)
        {
            s_props_info.s_props_info_data pd = s_props_info.GetDataById(id);
            if (pd == null)
            {
                return;
            }
            GameObject props = App.game.resMgr.Instantiate(pd.resName, false) as GameObject;
            if (props != null)
            {
                props.transform.position = position;
                props.transform.rotation = rotation;


                BoxCollider bc = props.AddComponent<BoxCollider>();
                bc.isTrigger = true;

                PropsTrigger pt = props.AddComponent<PropsTrigger>();
                pt.netId = netId;
                pt.skillId = pd.skillId;
                // 幸运水晶是随机的技能
                if (pd.id == 0)
                {
                    // Random.Range with ints excludes its upper bound, so the skill comes from
                    // rows 1 to count − 1. With 5 rows, ids 1 to 4 can be drawn and row 0 never
                    // is.
                    int randomId = UnityEngine.Random.Range(1, s_props_info.GetDataCount());
                    pt.skillId = s_props_info.GetDataById(randomId).skillId;
                }
                pt.triggerCallBack = PropsTriggerCallBack;
            }
        }

        /// <summary>
        /// Called when something touches a gate or a prop. Net id -1 means a gate: a toucher with
        /// an AnimationController asks for a scene switch and the gate is destroyed. Otherwise a
        /// toucher with an AnimationController reports the prop by net id, its owner gains the
        /// skill, and the prop is destroyed. Touchers without that component are ignored.
        /// </summary>
        protected void PropsTriggerCallBack(GameObject owner, GameObject other, long netId, int skillId)
        {
            if (netId == -1)
            {
                Debuger.Log("other : " + other.name);
                if (other.GetComponent<AnimationController>() != null)
                {
                    AnimationController ac = other.GetComponent<AnimationController>();
                    MsgPVE.SendSceneSwitch();
                    App.game.resMgr.Destory(owner, false, true);
                }
            }
            else
            {
                AnimationController ac = other.GetComponent<AnimationController>();
                if (ac == null)
                {
                    return;
                }
                MsgPlayer.SendTouchProps(netId);
                PlayerObject po = ObjectContainer.GetPlayerObject(ac.ownerId);
                po.skillController.AddSkill(skillId, true);
                App.game.resMgr.Destory(owner, false, true);
            }
        }

        /// <summary>
        /// Builds a pass as pd.pieces wall segments under one parent. Each piece is 4 units wide on
        /// the Water layer with a solid collider, and four NavMeshObstacles of radius 0.5, at x =
        /// -1.5 to 1.5 one unit apart, cover its width. Ids with no s_pass_info row create nothing;
        /// a repeated net id makes Add throw after the objects already exist.
        /// </summary>
        protected void CreatePass(long netId, int id, Vector3 position, Quaternion rotation)
        {
            s_pass_info.s_pass_info_data pd = s_pass_info.GetDataById(id);
            if (pd == null)
            {
                return;
            }
            PassInfo pi = new PassInfo();
            pi.objects = new List<GameObject>();
            pi.id = id;
            GameObject passParent = new GameObject("Pass");
            for (int i = 0; i < pd.pieces; i++)
            {
                GameObject props = App.game.resMgr.Instantiate(pd.resName, false) as GameObject;
                if (props != null)
                {
                    props.layer = LayerMask.NameToLayer("Water");
                    BoxCollider bc = props.AddComponent<BoxCollider>();
                    bc.isTrigger = false;
                    bc.center = new Vector3(0, 6.5f, 0);
                    bc.size = new Vector3(4f, 14f, 1f);
                    for (int j = 0; j < 4; j++)
                    {
                        GameObject navOb = new GameObject();
                        navOb.transform.parent = props.transform;
                        navOb.transform.localPosition = new Vector3(j - 1.5f, 0f, 0);
                        NavMeshObstacle nmo = navOb.AddComponent<NavMeshObstacle>();
                        nmo.radius = 0.5f;
                        nmo.height = 1;
                        nmo.carving = false;
                        nmo.carvingMoveThreshold = 0.5f;
                    }
                    props.transform.parent = passParent.transform;
                    // Pieces are centred on the parent at x = -pieces × 4 / 2 + i × 4 + 2, so 3
                    // pieces sit at -4, 0 and 4 and span -6 to 6. The parent is still at the
                    // origin here, so these world positions equal local ones until the parent is
                    // moved below.
                    props.transform.position = new Vector3((0 - pd.pieces * 4 / 2) + i * 4 + 2, 0, 0);
                    pi.objects.Add(props);
                }
            }
            passParent.transform.position = position;
            passParent.transform.rotation = rotation;
            npcPassDic.Add(netId, pi);
        }

        /// <summary>
        /// Replaces each piece with its disappear effect, which removes itself through
        /// AutoDestoryWithoutChildren, then destroys the shared parent. The dictionary entry is
        /// left for the caller to remove, as GroupClear does after it finishes iterating.
        /// </summary>
        protected void RemovePass(long netId)
        {
            if (!npcPassDic.ContainsKey(netId))
            {
                return;
            }
            PassInfo pi = npcPassDic[netId];
            s_pass_info.s_pass_info_data pd = s_pass_info.GetDataById(pi.id);
            Transform passParent = null;
            foreach (GameObject pass in pi.objects)
            {
                passParent = pass.transform.parent;
                GameObject props = App.game.resMgr.Instantiate(pd.disappear, false) as GameObject;
                if (props != null)
                {
                    props.layer = LayerMask.NameToLayer("Water");
                    props.transform.position = pass.transform.position;
                    props.transform.rotation = pass.transform.rotation;
                    props.AddComponent<AutoDestoryWithoutChildren>();
                }

                App.game.resMgr.Destory(pass, false, false);
            }
            UnityEngine.Object.Destroy(passParent.gameObject);
        }
        #endregion
        
        /// <summary>
        /// Spawns a monster at a given point facing the local player, with none of CreateMonster's
        /// HP, born effect or group setup.
        /// </summary>
        public void CreateAiMonster(Vector3 pos, int netId, int npcId)
        {
            PlayerObject po = ObjectFact.CreateMonsters(netId, npcId);
            po.InitData(npcId);
            po.Position = new Vector3(pos.x, pos.y, pos.z);

			PlayerObject local = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            po.Rotation = Quaternion.LookRotation(local.Position - po.Position);
            Vector3 moveDes = Vector3.zero;
            Quaternion qua = po.Rotation;
            GameAction ga = new GameStopMoveAction(moveDes, qua);
            po.SetGameAction(ga);
            po.FindGround();

            po.SetNavigation();
        }


        /// <summary>
        /// Builds one trigger object per entry, named "NpcTrigger" plus its id so that bumpTrigger
        /// can recover the id from the name. The kinematic Rigidbody lets trigger events fire
        /// against colliders that have none of their own. Each object is stored on its trigger for
        /// the guide arrow.
        /// </summary>
        protected void initTrigger()
        {
            foreach (NPCTrigger trigger in npcTriggerDic.Values)
            {
                GameObject go = new GameObject("NpcTrigger" + trigger.id);
                go.transform.position = new Vector3(trigger.x, trigger.y, trigger.z);
                go.transform.localEulerAngles = new Vector3(trigger.rotationX, trigger.rotationY, trigger.rotationZ);
                Rigidbody rb = go.AddComponent<Rigidbody>();
                rb.isKinematic = true;
                // Type 0 is a box sizeX by 4 by sizeY. Type 1 is a flat radius × 2 square, rotated
                // by 270° on z. Other types get no collider.
                if(trigger.type ==0)
                {
                    BoxCollider bc = go.AddComponent<BoxCollider>();
                    bc.size = new Vector3(trigger.sizeX, 4, trigger.sizeY);
                    bc.isTrigger = true;
                }
                else if(trigger.type == 1)
                {
                    BoxCollider bc = go.AddComponent<BoxCollider>();
                    bc.size = new Vector3(trigger.radius * 2, 0, trigger.radius * 2);
                    bc.isTrigger = true;
                    go.transform.localEulerAngles -= new Vector3(0, 0f, 270f);
                }
                trigger.target = go;
				go.AddComponent<PveTrigger> ();
				// PveTrigger width is the smaller side, so sizeX 6 and sizeY 2 give 2.
				go.GetComponent<PveTrigger> ().width = Mathf.Min (trigger.sizeX, trigger.sizeY);
            }
        }
        /// <summary>
        /// Handles contact with a trigger object. Substring(10) skips the ten characters of
        /// "NpcTrigger", so "NpcTrigger12" yields 12. Unknown ids and touchers with no
        /// PlayerObjectCollider owner are ignored.
        /// </summary>
        public void bumpTrigger(GameObject touchTrigger, GameObject toucher)
        {
            string name = touchTrigger.name;
            int id = int.Parse(name.Substring(10));

            PlayerObjectCollider poc = toucher.GetComponent<PlayerObjectCollider>();
            PlayerObject po = null;
            if (poc != null)
            {
                po = poc.owner;
            }
            if (!npcTriggerDic.ContainsKey(id))
            {
                return;
            }
            if (po == null)
            {
                return;
            }
            NPCTrigger trigger = npcTriggerDic[id];
            // A group trigger fires once, and only for the local user's own actor with a masterId
            // that is not positive. The guide and server are told, client-side passes spawn, and
            // the entry and object are removed so CreateNextTriggerArrow moves on. A cliff trigger
            // stays and makes the local user fall each time it is touched.
            if (trigger.isCliff == false)
            {
                if (po.actorData.masterId <= 0 && App.game.localUserData.IsLocalUser(po.actorData.serverId))
                {
                    App.game.guideMgr.TouchTrigger();
                    MsgPVE.SendCollisionTrigger(id);
                    CollisionTriggerByClient(id);
                    npcTriggerDic.Remove(id);
                    GameObject.Destroy(touchTrigger.gameObject);
                }
            }
            else if (po.actorData.serverId == App.game.localUserData.UserID)
            {
                SendFallingOffCliff();
                ActorAction.Falling(App.game.localUserData.UserID);
            }
        }

        /// <summary>
        /// Spawns a group on request. A group with a positive cameraRoamIdex starts the roam now
        /// and defers the spawn to the next Update. Unknown ids log a warning and return.
        /// </summary>
        public void RefreshGroup(int groupId)
        {
            if (!npcGroupDic.ContainsKey(groupId))
            {
                Debuger.LogWarning("npcGroupDic doesn't contains " + groupId);
                return;
            }

            //判断是否需要转场
            if (npcGroupDic[groupId].cameraRoamIdex > 0)
            {
                roamInitNpcGroupId = groupId;
                isCameraRoam = true;
                CameraRome(groupId);

                // The fade-out starts from the current fade-in volume, so the volume does not
                // jump; from the full 0.25 it takes about one second.
                endSoundVolTime = beginSoundVolTime;
                endChangeSoundVolTime = endCameraRoamTime;
                return;
            }

            NPCGroup group = npcGroupDic[groupId];
            initNpc(group.id, ref group.playerObjects);
        }

        /// <summary>
        /// Attaches the guide effect just below a trigger object and points the blood frame's guide
        /// at it.
        /// </summary>
        public void AddEffectToTrigger(GameObject Trigger)
        {
            GameObject eff = App.game.resMgr.Instantiate("fx_shubiao_new", false) as GameObject;
            if (eff != null)
            {
                eff.transform.parent = Trigger.transform;
                eff.transform.localPosition = new Vector3(0,-0.16f,0);
                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.SetGuideTarget(eff);
                }
            }
        }

        /// <summary>
        /// Turns each group into a preload batch named by its id, holding the models, sounds and
        /// effects its npcType 0 positions need, judged by each position's first configured npc id.
        /// Skill ids come from the four AI skill lists: three are comma separated and
        /// distanceSkillid uses "|". The lists are cleared per group, so a resource shared by
        /// groups appears in each batch. npcGroupDic must already be filled by MapID.
        /// </summary>
        protected override void PreloadRes()
        {
            base.PreloadRes();
            List<string> modelTmpArray = new List<string>();
            List<string> soundTmpArray = new List<string>();
            List<string> effectTmpArray = new List<string>();
            List<int> effectNaCreTmpArray = new List<int>();
            List<int> skillNaCreTmpArray = new List<int>();
            List<string> orderNamesTmpArray = new List<string>();
            long tick = System.DateTime.Now.Ticks;

            Debuger.Log("=============Begin SetPreloadInfo:" + System.DateTime.Now.Ticks + "==============");

            foreach (KeyValuePair<int, NPCGroup> Kvp in npcGroupDic)
            {
                for (int i = 0, max = Kvp.Value.npcs.Count; i < max; i++)
                {
                    if (Kvp.Value.npcs[i].npcType == 0)
                    {
                        s_npc_info.s_npc_info_data data = s_npc_info.GetDataById(Kvp.Value.npcs[i].npcId[0]);
                        if (!modelTmpArray.Contains(data.model))
                        {
                            modelTmpArray.Add(data.model);
                        }
                        if (!effectNaCreTmpArray.Contains(data.bornEffectId))
                        {
                            effectNaCreTmpArray.Add(data.bornEffectId);
                        }
                        if (!effectNaCreTmpArray.Contains(data.deadEffectId))
                        {
                            effectNaCreTmpArray.Add(data.deadEffectId);
                        }
                        if (!soundTmpArray.Contains(data.bornSound))
                        {
                            soundTmpArray.Add(data.bornSound);
                        }
                        if (!soundTmpArray.Contains(data.deadSound))
                        {
                            soundTmpArray.Add(data.deadSound);
                        }

                        s_ai_info.s_ai_info_data aiData = s_ai_info.GetDataById(data.ai);
                        if (!string.IsNullOrEmpty(aiData.normalSkillid))
                        {
                            string[] skillArray = aiData.normalSkillid.Split(',');
                            for (int j = 0, numMax = skillArray.Length; j < numMax; j++)
                            {
                                int skillId = int.Parse(skillArray[j]);
                                if (!skillNaCreTmpArray.Contains(skillId))
                                {
                                    skillNaCreTmpArray.Add(skillId);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(aiData.timeSkillid))
                        {
                            string[] skillArray = aiData.timeSkillid.Split(',');
                            for (int j = 0, numMax = skillArray.Length; j < numMax; j++)
                            {
                                int skillId = int.Parse(skillArray[j]);
                                if (!skillNaCreTmpArray.Contains(skillId))
                                {
                                    skillNaCreTmpArray.Add(skillId);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(aiData.bloodSkillid))
                        {
                            string[] skillArray = aiData.bloodSkillid.Split(',');
                            for (int j = 0, numMax = skillArray.Length; j < numMax; j++)
                            {
                                int skillId = int.Parse(skillArray[j]);
                                if (!skillNaCreTmpArray.Contains(skillId))
                                {
                                    skillNaCreTmpArray.Add(skillId);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(aiData.distanceSkillid))
                        {
                            string[] skillArray = aiData.distanceSkillid.Split('|');
                            for (int j = 0, numMax = skillArray.Length; j < numMax; j++)
                            {
                                int skillId = int.Parse(skillArray[j]);
                                if (!skillNaCreTmpArray.Contains(skillId))
                                {
                                    skillNaCreTmpArray.Add(skillId);
                                }
                            }
                        }

                    }
                }
                // For each collected skill, the six animation stages and the skill effect
                // contribute their sound and effect names; null stages and effects are skipped.
                for (int i = 0, max = skillNaCreTmpArray.Count; i < max; i++)
                {
                    s_role_skill_data_info.s_role_skill_data_info_data skillAnimationData = s_role_skill_data_info.GetDataById(skillNaCreTmpArray[i]);
                    SSkillInfo skilldata = SkillInfoManager.GetSKillInfo(skillAnimationData.clientId);
                    List<SAnimationInfo> saiarray = new List<SAnimationInfo>();
                    saiarray.Add(skilldata.castAnimation);
                    saiarray.Add(skilldata.channelAnimation);
                    saiarray.Add(skilldata.stopAnimation);
                    saiarray.Add(skilldata.hurtAnimation);
                    saiarray.Add(skilldata.hurtContinueAnimation);
                    saiarray.Add(skilldata.hurtStopAnimation);
                    for (int j = 0, numMax = saiarray.Count; j < numMax; j++)
                    {
                        if (saiarray[j] != null)
                        {
                            if (!string.IsNullOrEmpty(saiarray[j].soundName))
                            {
                                if (!effectTmpArray.Contains(saiarray[j].soundName))
                                {
                                    effectTmpArray.Add(saiarray[j].soundName);
                                }
                            }
                            if (!string.IsNullOrEmpty(saiarray[j].soundName2))
                            {
                                if (!effectTmpArray.Contains(saiarray[j].soundName2))
                                {
                                    effectTmpArray.Add(saiarray[j].soundName2);
                                }
                            }
                            if (saiarray[j].effectInfo1 != null)
                            {
                                if (!effectTmpArray.Contains(saiarray[j].effectInfo1.resName))
                                {
                                    effectTmpArray.Add(saiarray[j].effectInfo1.resName);
                                }
                                if (!string.IsNullOrEmpty(saiarray[j].effectInfo1.soundName))
                                {
                                    if (!effectTmpArray.Contains(saiarray[j].effectInfo1.soundName))
                                    {
                                        effectTmpArray.Add(saiarray[j].effectInfo1.soundName);
                                    }
                                }
                            }
                            if (saiarray[j].effectInfo2 != null)
                            {
                                if (!effectTmpArray.Contains(saiarray[j].effectInfo2.resName))
                                {
                                    effectTmpArray.Add(saiarray[j].effectInfo2.resName);
                                }
                                if (!string.IsNullOrEmpty(saiarray[j].effectInfo2.soundName))
                                {
                                    if (!effectTmpArray.Contains(saiarray[j].effectInfo2.soundName))
                                    {
                                        effectTmpArray.Add(saiarray[j].effectInfo2.soundName);
                                    }
                                }
                            }
                            if (saiarray[j].effectInfo3 != null)
                            {
                                if (!effectTmpArray.Contains(saiarray[j].effectInfo3.resName))
                                {
                                    effectTmpArray.Add(saiarray[j].effectInfo3.resName);
                                }
                                if (!string.IsNullOrEmpty(saiarray[j].effectInfo3.soundName))
                                {
                                    if (!effectTmpArray.Contains(saiarray[j].effectInfo3.soundName))
                                    {
                                        effectTmpArray.Add(saiarray[j].effectInfo3.soundName);
                                    }
                                }
                            }
                            if (saiarray[j].effectInfo4 != null)
                            {
                                if (!effectTmpArray.Contains(saiarray[j].effectInfo4.resName))
                                {
                                    effectTmpArray.Add(saiarray[j].effectInfo4.resName);
                                }
                                if (!string.IsNullOrEmpty(saiarray[j].effectInfo4.soundName))
                                {
                                    if (!effectTmpArray.Contains(saiarray[j].effectInfo4.soundName))
                                    {
                                        effectTmpArray.Add(saiarray[j].effectInfo4.soundName);
                                    }
                                }
                            }
                        }
                    }
                    if (skilldata.skillEffect != null)
                    {
                        if (!effectTmpArray.Contains(skilldata.skillEffect.resName))
                        {
                            effectTmpArray.Add(skilldata.skillEffect.resName);
                        }
                        if (!string.IsNullOrEmpty(skilldata.skillEffect.soundName))
                        {
                            if (!effectTmpArray.Contains(skilldata.skillEffect.soundName))
                            {
                                effectTmpArray.Add(skilldata.skillEffect.soundName);
                            }
                        }
                    }
                }
                // Born and dead effect ids become resource names here, after the skill pass, and
                // are added without a duplicate check.
                for (int i = 0, max = effectNaCreTmpArray.Count; i < max; i++)
                {
                    s_effect_info.s_effect_info_data data = s_effect_info.GetDataById(effectNaCreTmpArray[i]);
                    effectTmpArray.Add(data.resName);
                }

                AddPreloadResource(Kvp.Key.ToString(), modelTmpArray);
                AddPreloadResource(Kvp.Key.ToString(), soundTmpArray);
                AddPreloadResource(Kvp.Key.ToString(), effectTmpArray);
                orderNamesTmpArray.Add(Kvp.Key.ToString());
                modelTmpArray.Clear();
                soundTmpArray.Clear();
                effectTmpArray.Clear();
                effectNaCreTmpArray.Clear();
                skillNaCreTmpArray.Clear();
            }

            // Batches are ordered as npcGroupDic enumerates, and OnResourceLoaded treats the first
            // one as enough to report loading success.
            SetPreloadOrder(orderNamesTmpArray);
            // A tick is 100 ns, so dividing the difference by 10000 logs milliseconds.
            Debuger.Log("=============End SetPreloadInfo:" + (System.DateTime.Now.Ticks - tick) / 10000 + "==============");

            tick = System.DateTime.Now.Ticks;
            Debuger.Log("=============Begin preloadPrefab:" + System.DateTime.Now.Ticks + "==============");

            // Fixed battle prefabs are instantiated after the batches, with true as the second
            // argument where the spawn code in this class passes false.
            App.game.resMgr.Instantiate("ObtainTips",true);
            App.game.resMgr.Instantiate("ActorDamage", true);
            App.game.resMgr.Instantiate("fx_shubiao_new", true);
            App.game.resMgr.Instantiate("joystick", true);
            App.game.resMgr.Instantiate("MonsterGuide", true);
            App.game.resMgr.Instantiate("fx_zudang", true);
            App.game.resMgr.Instantiate("monster_xuetiao", true);
            App.game.resMgr.Instantiate("monsterblood.png", true);
            App.game.resMgr.Instantiate("monsterbloodbg.png", true);
            App.game.resMgr.Instantiate("fx_zudang_xiaoshi", true);
            App.game.resMgr.Instantiate("fx_mubiaoquan", true);



            Debuger.Log("=============End preloadPrefab:" + (System.DateTime.Now.Ticks - tick) / 10000 + "==============");
        }

        /// <summary>
        /// Empty in this class, like SendFallingOffCliff.
        /// </summary>
        protected virtual void SendRefreshGroup(int groupId)
        {

        }

        /// <summary>
        /// Marks a group as started, so updateGroup no longer counts down its timeout.
        /// </summary>
        protected void startGroup(int groupId)
        {
            NPCGroup group = npcGroupDic[groupId];
            group.state = 1;
        }

        /// <summary>
        /// For groups in state 0 with condition 0, conditionTimeout counts down in seconds. At zero
        /// or below the group moves to state 2 and its passes are created on the client. A timeout
        /// of 3 fires about 3 s after LoadingFinish, and the state change means each group fires
        /// once.
        /// </summary>
        protected void updateGroup()
        {
            foreach (NPCGroup group in npcGroupDic.Values)
            {
                if (group.state == 0 && group.condition == 0)
                {
                    group.conditionTimeout -= Time.deltaTime;

                    if (group.conditionTimeout <= 0)
                    {
                        group.state = 2;
                        initNpcByClient(group.id, ref group.playerObjects);
                    }
                }
            }
        }

        /// <summary>
        /// Finish action 90 removes every pass and then shows the arrow to the next trigger; 80
        /// only shows the arrow; any other value, or an unknown group, does nothing.
        /// </summary>
        public void GroupClear(int groupId)
        {
            if (npcGroupDic.ContainsKey(groupId))
            {
                NPCGroup ng = npcGroupDic[groupId];
                int finishAction = ng.finish;
                if (finishAction == 90)
                {
                    // Keys are collected first and removed afterwards, because removing from
                    // npcPassDic while enumerating it would throw.
                    List<long> tmpList = new List<long>();
                    foreach (long netId in this.npcPassDic.Keys)
                    {
                        RemovePass(netId);
                        tmpList.Add(netId);
                    }
                    foreach (long netId in tmpList)
                    {
                        npcPassDic.Remove(netId);
                    }
                    tmpList.Clear();

                    CreateNextTriggerArrow();
                }
                else if (finishAction == 80)
                {
                    CreateNextTriggerArrow();
                }
            }
        }

        /// <summary>
        /// Picks the non-cliff trigger with the smallest id still in the dictionary. Touched
        /// triggers were removed in bumpTrigger, so ids must rise in the order the triggers are
        /// meant to be reached. Nothing is shown once none remain.
        /// </summary>
        void CreateNextTriggerArrow()
        {
            NPCTrigger nextTri = null;
            foreach (NPCTrigger ntri in npcTriggerDic.Values)
            {
                if (ntri.isCliff)
                {
                    continue;
                }
                if (nextTri == null)
                {
                    nextTri = ntri;
                }
                else
                {
                    if (nextTri.id > ntri.id)
                    {
                        nextTri = ntri;
                    }
                }
            }
            if (nextTri != null)
            {
                AddEffectToTrigger(nextTri.target);
            }
        }
    }
}
