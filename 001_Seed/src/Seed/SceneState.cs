/*
 * Base scene state that loads a scene in two stages and then preloads resources group by group.
 * enterScene loads "obsidian_empty". Update polls Application.isLoadingLevel, loads the real scene
 * once that first load is done, and calls LoadingFinish after the second. LoadingFinish runs
 * PreloadRes, spawns NPCs from the "AddNpcToScene" marker, and loads groups in SetPreloadOrder
 * order, reporting through OnResourceLoaded and OnAllResourcesLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


namespace Seed {
    class SceneState {
        public bool checkasync = true;
        protected string sceneName = String.Empty;
        private Vector3 mapPortalSize = new Vector3(4f, 4f, 4f);
        public List<PlayerObject> NpcObjectList = new List<PlayerObject>();

        private SceneMgr sceneMgr;
        private int step;
        /// <summary>
        /// Maps a group name to its resource names. InstantiateCallBack removes names as they load,
        /// so these lists are used up.
        /// </summary>
        private Dictionary<string, List<string>> preloadResourceMap = new Dictionary<string, List<string>>();
        private ArrayList resourceLoadOrder = new ArrayList();
        private int currentLoadIndex;
        public int BattleSceneID = -1;

        public SceneState(string name, SceneMgr mgr) {
            sceneName = name;
            sceneMgr = mgr;
        }

        virtual public void ShutDown() {
            UnRegisterRes();
        }

        virtual public void Start() {
            BattleSceneID = -1;
        }

        virtual public void LoadingFinish() {
            PreloadRes();
            initBaseNpcOnMap();
            LoadFirstResourceGroup();
        }

        virtual public void FixedUpdate() {

        }

        /// <summary>
        /// checkasync allows one action per finished level load. Step 0 sets it true again and
        /// starts the real scene load. Step 1 leaves it false, so LoadingFinish runs once and
        /// Update does nothing afterwards.
        /// </summary>
        virtual public void Update() {
            if (checkasync && !Application.isLoadingLevel) {
                checkasync = false;
                if (this.step == 0) {
                    this.step++;
                    checkasync = true;
                    enterRealScene();
                } else if (this.step == 1) {
                    LoadingFinish();
                }
            }
        }

        virtual public void InitRole() {

        }

        virtual public void RegisterRes() {

        }

        virtual public void UnRegisterRes() {
            NpcObjectList.Clear();
        }

        virtual public void enterScene() {
            App.game.resMgr.LoadScene("obsidian_empty");
        }

        /// <summary>
        /// Battle states also log an FPS record under their DuplicateId when leaving.
        /// </summary>
        virtual public void leaveScene() {
            UnRegisterRes();
            ShutDown();
            if (this is BattleSceneState)
            {
                BattleSceneState _bs_state = this as BattleSceneState;
                Log.Instance.AddFpsRecord(_bs_state.DuplicateId);
            }
        }

        virtual protected void PreloadRes() {

        }

        /// <summary>
        /// Merges through a HashSet, so duplicates within or across calls are dropped. The group's
        /// list is replaced by one in the set's unspecified order.
        /// </summary>
        public void AddPreloadResource(string group, List<string> resourceList) {
            List<string> resList = new List<string>();
            if (!preloadResourceMap.ContainsKey(group)) {
                preloadResourceMap.Add(group, new List<string>());
            }

            resList = preloadResourceMap[group];
            HashSet<string> set = new HashSet<string>(resList);
            set.UnionWith(resourceList);
            preloadResourceMap[group] = new List<string>(set);
        }

        /// <summary>
        /// Appends rather than replaces. Each name must also be added with AddPreloadResource,
        /// because the loaders index preloadResourceMap directly and a missing group throws
        /// KeyNotFoundException.
        /// </summary>
        public void SetPreloadOrder(List<string> order) {
            for (int i = 0; i < order.Count; i++) {
                resourceLoadOrder.Add(order[i]);
            }
        }

        public ArrayList GetPreloadOrder() {
            return resourceLoadOrder;
        }

        virtual protected void OnResourceLoaded(string group) { }

        virtual protected void OnAllResourcesLoaded() { }

        /// <summary>
        /// With no order set, an empty group name is added and both hooks fire at once. Otherwise
        /// the first group is instantiated through the overload without callbacks and reported
        /// immediately. From the second group on, loading goes through InstantiateCallBack, with
        /// currentLoadIndex moved from 0 to 1.
        /// </summary>
        private void LoadFirstResourceGroup() {
            if (resourceLoadOrder.Count == 0) {
                resourceLoadOrder.Add(string.Empty);
                OnResourceLoaded((string)resourceLoadOrder[0]);
                OnAllResourcesLoaded();
                return;
            }

            List<string> resList = preloadResourceMap[(string)resourceLoadOrder[0]];
            foreach (var res in resList) {
                App.game.resMgr.Instantiate(res, true);
            }

            OnResourceLoaded((string)resourceLoadOrder[0]);

            if (resourceLoadOrder.Count == 1) {
                OnAllResourcesLoaded();
                return;
            }
            currentLoadIndex++;
            List<string> tmpList = preloadResourceMap[(string)resourceLoadOrder[1]];
            if (tmpList.Count == 0) {
                // An empty group receives no callbacks, so one is faked with an empty name.
                // Removing that name changes nothing, and the group counts as done.
                InstantiateCallBack(string.Empty, null, string.Empty);
            }
            foreach (var res in tmpList) {
                App.game.resMgr.Instantiate(res, InstantiateCallBack, "preload");
            }
        }

        /// <summary>
        /// Removes the finished name from the current group's list, and when the list empties,
        /// reports the group and moves on. For example, with order [A, B, C] and B holding two
        /// names, the second B callback empties B, fires OnResourceLoaded("B") and starts C. When C
        /// empties, index 2 equals Count-1 and OnAllResourcesLoaded fires.
        /// </summary>
        private void InstantiateCallBack(string resName, UnityEngine.Object gameObject, string tag) {
            List<string> tmpList = preloadResourceMap[(string)resourceLoadOrder[currentLoadIndex]];
            tmpList.Remove(resName);

            if (tmpList.Count == 0) {

                OnResourceLoaded((string)resourceLoadOrder[currentLoadIndex]);
                if (currentLoadIndex == resourceLoadOrder.Count - 1) {
                    OnAllResourcesLoaded();
                    return;
                }
                currentLoadIndex++;
                tmpList = preloadResourceMap[(string)resourceLoadOrder[currentLoadIndex]];
                if (tmpList.Count == 0) {
                    InstantiateCallBack(string.Empty, null, string.Empty);
                }
                foreach (var res in tmpList) {
                    App.game.resMgr.Instantiate(res, InstantiateCallBack, "preload");
                }
            }
        }

        private void enterRealScene() {
            RegisterRes();
            App.game.resMgr.LoadScene(sceneName);
            Start();
            Log.Instance.ResetFps();
        }

        /// <summary>
        /// Only NpcSceneState spawns NPCs from the marker's NpcInformation children, copying each
        /// one's transform, while other states just destroy the marker. int.Parse throws if the
        /// maincity_map_portal config is not an integer.
        /// </summary>
        private void initBaseNpcOnMap() {
            GameObject obj = GameObject.Find("AddNpcToScene");
            if (this is NpcSceneState) {
                NpcObjectList.Clear();
                if (obj != null) {
                    int mapPortalID = int.Parse(SysDef.GetConfig("maincity_map_portal"));
                    NpcInformation[] infoArray = obj.transform.GetComponentsInChildren<NpcInformation>();
                    foreach (NpcInformation npc in infoArray) {
                        int npcId = npc.ID;
                        PlayerObject newNpcObject = ObjectFact.CreateNpc(npcId);
                        // A failed creation returns from the whole method, so later NPCs are not
                        // spawned and the marker is not destroyed.
                        if (newNpcObject == null) return;
                        newNpcObject.Position = npc.transform.position;
                        newNpcObject.EulerAngles = npc.transform.eulerAngles;
                        newNpcObject.LocalScale = npc.transform.localScale;
                        Vector3 position = newNpcObject.Position;
                        Quaternion rotation = newNpcObject.Rotation;

                        // The NPC matching the portal config only gets a wider CharacterController
                        // radius. It gets no breath action and is not added to NpcObjectList.
                        if (mapPortalID == npcId) {
                            CharacterController c = newNpcObject.GameObjectEntity.GetComponent<CharacterController>();
                            c.radius = 1.5f;
                        } else {
                            GameAction action = new GameStopMoveAction(position, rotation);
                            action.tag = "breath";
                            newNpcObject.SetGameAction(action);
                            NpcObjectList.Add(newNpcObject);

                            newNpcObject.AddInfomation();
                        }
                    }

                    GameObject.DestroyImmediate(obj);
                }
                else
                {
                    Debuger.Log("this map doesn't contains npc infomation");
                }
            }
            else {
                if (obj != null) {
                    GameObject.DestroyImmediate(obj);
                }
            }
        }

        public String GetSceneName() {
            return sceneName;
        }
    }
}
