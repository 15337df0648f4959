/*
 * Keeps the portal doors shown in the scene in step with the door data in `doors`, and opens a
 * door panel when one is clicked. `createDoor` turns each data entry into a scene object plus a
 * floating info UI and hides the players who own the doors. The two object lists line up by index,
 * so entry i of `doorObjects` and entry i of `doorUIs` always belong to the same door.
 * `InitDoorListener` must run once so that screen releases are raycast against the doors.
 * `clearTargetDoor` and `clearDoors` tear down one door or all of them across all three lists.
 */
using System.Collections.Generic;
using UnityEngine ;using Boomlagoon.JSON ;using DG.Tweening ;using System.Linq;
using System ;

namespace Seed
{
	/// <summary>
	/// A lazily created singleton reached through `Instance`; callers share one copy of the door
	/// lists.
	/// </summary>
	class PortalMgr
	{
        public InputActionListener doorClickListener;
        private bool hasInitListener = false;
        /// <summary>
        /// Door data entries, each identified by its `masterID`; `checkClickDoor` ignores input
        /// while this list is empty.
        /// </summary>
        public List<PortalDoorInfo> doors = new List<PortalDoorInfo>();
        /// <summary>
        /// Spawned door objects. They are added together with `doorUIs` in `createDoorInfo` and
        /// removed at the same index in `clearTargetDoor`, so the two lists keep the same length
        /// and order.
        /// </summary>
        public List<GameObject> doorObjects = new List<GameObject>();
        public List<GameObject> doorUIs = new List<GameObject>();
        public Dictionary<int, List<int>> mapIDs = new Dictionary<int, List<int>>();

        private static PortalMgr instance = null;
        public static PortalMgr Instance { 
			get {
				if (instance == null) 
                {
					instance = new PortalMgr();
                }
				return instance;
			}
		}

        /// <summary>
        /// Spawns every door in `doors`, then calls `showRole(false)` with the default roleID of 0,
        /// which hides the owner of every door.
        /// </summary>
        public void createDoor()
        {
            foreach (PortalDoorInfo door in doors)
            {
                createDoorInfo(door);
            }
            showRole(false);

        }

        /// <summary>
        /// A roleID of 0 means "every door master": it toggles each `masterID` in `doors`; any
        /// other value toggles only that one player.
        /// </summary>
        public void showRole(bool show, long roleID = 0)
        {
            if (roleID != 0)
            {
                showRoleObject(show, roleID);
            }
            else
            {
                foreach (PortalDoorInfo door in doors)
                {
                    showRoleObject(show, door.masterID);
                }
            }
        }

        /// <summary>
        /// Does nothing when no player object exists for the id. Otherwise it toggles the model,
        /// the `Display` flag, any follow pet, the actor item and the information object together.
        /// </summary>
        public void showRoleObject(bool show, long roleID)
        {
            PlayerObject obj = ObjectContainer.GetPlayerObject(roleID);
            if (obj != null)
            {
                obj.ShowModel(show);
                obj.Display = show;
                // The pet only has its `Display` flag changed; its model is not toggled here.
                if (obj.actorData.followPet != null)
                {
                    PlayerObject objPet = ObjectContainer.GetPlayerObject(obj.actorData.followPet.PetServerId);
                    if (objPet != null)
                    {
                        objPet.Display = show;
                    }
                }
                if (obj.actorItem != null)
                {
                    if (ActorBloodFrame.Instance != null)
                    {
                        // `ShowActorBlood` is called whether `show` is true or false; the
                        // `SetActive` call that follows decides visibility.
                        ActorBloodFrame.Instance.ShowActorBlood(roleID);
                    }
                    obj.actorItem.gameObject.SetActive(show);
                }

                if (obj.actorInformation != null)
                {
                    obj.actorInformation.gameObject.SetActive(show);
                }
            }
        }

        /// <summary>
        /// Works out whether the local player may join (`canJoin`) and which name to show for the
        /// door type, then spawns the door and its info UI. `canJoin` starts false, so an unknown
        /// type, or an activity whose JSON is empty, produces the second resource variant.
        /// </summary>
        public void createDoorInfo(PortalDoorInfo door)
        {
            bool canJoin = false;
            string customName = string.Empty;
            switch ((gift.ActivityType)door.type)
            {
                case gift.ActivityType.Default:
                    // Single-target maps ask `CommonTools` for both the join check and the label.
                    // Other maps compare the player's level with the title level of the map.
                    if (CounterpartMgr.Instance.isTargetMapIsSingle(door.mapID))
                    {
                        canJoin = CommonTools.CanJoinTargetMap(door.mapID);
                        customName = CommonTools.getMapIndex(door.mapID);
                    }
                    else
                    {
                        titleInfo titleInfo = CounterpartMgr.Instance.getTitleInfoByMapID(door.mapID);
                        customInfo customInfo = CounterpartMgr.Instance.getCustomInfoByMapID(door.mapID);
                        canJoin = App.game.localUserData.Level >= titleInfo.titleLevel;
                        customName = customInfo.customName;
                    }
                    break;
                case gift.ActivityType.PveSingleCommon:
                    string jsonDoubleCardRaid = MsgActivities.getJasonAryByType((int)gift.ActivityType.PveSingleCommon, 0);
                    if (!string.IsNullOrEmpty(jsonDoubleCardRaid))
                    {
                        JSONObject doubleCardRaidObject = JSONObject.Parse(jsonDoubleCardRaid);
                        int openLevel = (int)doubleCardRaidObject.GetNumberOrStr("open_level");
                        canJoin = App.game.localUserData.Level >= openLevel;
                        customName = CommonTools.getTitleByTypeAndMapID((int)gift.ActivityType.PveSingleCommon, 0, false);
                    }
                    break;
                case gift.ActivityType.PveSingleAdvance:
                    string jsonEliteRaid = MsgActivities.getJasonAryByType((int)gift.ActivityType.PveSingleAdvance, 0);
                    if (!string.IsNullOrEmpty(jsonEliteRaid))
                    {
                        JSONObject EliteRaidObject = JSONObject.Parse(jsonEliteRaid);
                        int openLevel = (int)EliteRaidObject.GetNumberOrStr("open_level");
                        canJoin = App.game.localUserData.Level >= openLevel;
                        customName = CommonTools.getTitleByTypeAndMapID((int)gift.ActivityType.PveSingleAdvance, 0, false);
                    }
                    break;
                case gift.ActivityType.SamsaraAdvance:
                    string jsonStr = MsgActivities.getJasonAryByType((int)gift.ActivityType.SamsaraAdvance, 0);
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        JSONObject obj = JSONObject.Parse(jsonStr);
                        int openLevel = (int)obj.GetNumberOrStr("open_level");
                        canJoin = App.game.localUserData.Level >= openLevel;
                        customName = CommonTools.getTitleByTypeAndMapID((int)gift.ActivityType.SamsaraAdvance, door.mapID, true);
                    }
                    break;
                default:
                    break;
            }
            string name = canJoin ? "fx_npc_men_chuansong" : "fx_npc_men_chuansong_hongse";
            var boss = App.game.resMgr.Instantiate(name, false) as GameObject;
            boss.transform.position = door.position;
            boss.transform.eulerAngles = new Vector3(0, 315, 0);
            // The spawned door gets its own `PortalDoorInfo` with the routing fields copied onto
            // it. `checkClickDoor` reads these from the object the ray hits, not from `doors`.
            boss.AddComponent<PortalDoorInfo>();
            var bossTitle = App.game.resMgr.Instantiate("PortalInfo", false) as GameObject;
            PortalInfo bossInfo = bossTitle.GetComponent<PortalInfo>();
            bossInfo.setInfoUI(boss);
            bossInfo.setRoomMember(door.memberCount);
            bossInfo.setPlayerName(door.masterName);
            bossInfo.setPlayerLevel("Lv." + door.masterLevel);
            bossInfo.setCustomName(customName);
            PortalDoorInfo mine = boss.GetComponent<PortalDoorInfo>();
            mine.type = door.type;
            mine.roomID = door.roomID;
            mine.mapID = door.mapID;
            mine.masterID = door.masterID;
            doorObjects.Add(boss);
            doorUIs.Add(bossTitle);

        }

        /// <summary>
        /// Updates the member count of every door whose master matches `roleID`. It reads
        /// `doorUIs[i]` at the same index as the matching door object.
        /// </summary>
        public void refreshDoorUIInfo(int roleID, int count)
        {
            for (int i = 0; i < doorObjects.Count; i++)
            {
                PortalDoorInfo enterMgr = doorObjects[i].GetComponent<PortalDoorInfo>();
                if (enterMgr.masterID == roleID)
                {
                    PortalInfo counterpartDoorInfo = doorUIs[i].GetComponent<PortalInfo>();
                    counterpartDoorInfo.setRoomMember(count);
                }
            }
        }

        /// <summary>
        /// Runs only once; later calls return early, so only one listener is ever registered with
        /// the action manager.
        /// </summary>
        public void InitDoorListener()
        {
            if (hasInitListener)
            {
                return;
            }
            doorClickListener = new InputActionListener();
            doorClickListener.active = true;
            doorClickListener.callBack = checkClickDoor;
            doorClickListener.prior = 1;
            App.game.inputMgr.actionMgr.RegisterListener(doorClickListener);
            hasInitListener = true;
        }

        /// <summary>
        /// Only a single-point cancel (release) action is handled. Its screen position is cast into
        /// the scene from the main camera.
        /// </summary>
        void checkClickDoor(InputAction inputAction)
        {
            if (doors.Count <= 0)
            {
                return;
            }
            Vector3 clickPos = Vector3.zero;
            switch (inputAction.id)
            {
                case (int)INPUT_ACTION_ID.IA_ONEPOINT_CANCELED:
                    {
                        var touchAction = inputAction as InputOnePointCanceledAction;
                        clickPos = touchAction.screenPos;
                    }
                    break;
                default:
                    return;
            }


            Camera mainCamera = App.game.sceneMgr.sceneCamera.MainCamera;
            Ray ray = mainCamera.ScreenPointToRay(new Vector3(clickPos.x, clickPos.y, 0));
            // `1 << 19` keeps only layer 19 in the mask, so only colliders on that layer can be
            // hit within 5000 units.
            int MaskSceneMonster = 1 << 19;
            RaycastHit hit = new RaycastHit();
            Physics.Raycast(ray, out hit, 5000, MaskSceneMonster);

            // `hit` starts as a default struct, so its collider stays null when the ray touches
            // nothing.
            if (hit.collider != null)
            {
                PortalDoorInfo portalDoorInfo = hit.transform.gameObject.GetComponent<PortalDoorInfo>();
                if (portalDoorInfo != null)
                {
                    CounterpartDoor_click(portalDoorInfo, hit.transform.position);
                }
            }
        }

        /// <summary>
        /// Creates and shows the door frame only if none exists. It then writes the clicked door's
        /// map, room, master, type and world position into the frame's static fields.
        /// </summary>
        private void CounterpartDoor_click(PortalDoorInfo info, Vector3 pos)
        {
            if (PortalDoorFrame.Instance == null)
            {
                PortalDoorFrame.Register();
                App.game.guiMgr.ShowFrame("PortalDoor", false);
            }
            PortalDoorFrame.mapID = info.mapID;
            PortalDoorFrame.roomID = (int)info.roomID;
            PortalDoorFrame.masterID = info.masterID;
            PortalDoorFrame.type = info.type;
            PortalDoorFrame.parentPosition = pos;
        }

        /// <summary>
        /// Removes only the first door object owned by `roleID` and shows that player again. It
        /// then removes the first matching data entry, and closes the door frame if the frame is
        /// showing this master.
        /// </summary>
        public void clearTargetDoor(int roleID)
        {
            int removeIndex = -1;
            for (int i = 0; i < doorObjects.Count; i++)
            {
                if (doorObjects[i] != null)
                {
                    PortalDoorInfo enter = doorObjects[i].GetComponent<PortalDoorInfo>();
                    if (enter != null && enter.masterID == roleID)
                    {
                        showRoleObject(true, enter.masterID);
                        App.game.resMgr.Destory(doorObjects[i], false, true);
                        // Slots are set to null before `RemoveAt`, so one index is removed from
                        // both lists and they stay aligned.
                        doorObjects[i] = null;
                        GameObject.Destroy(doorUIs[i]);
                        doorUIs[i] = null;
                        removeIndex = i;
                        break;
                    }
                }
            }

            if (removeIndex >= 0)
            {
                doorObjects.RemoveAt(removeIndex);
                doorUIs.RemoveAt(removeIndex);
                removeIndex = -1;
            }

            for (int i = 0; i < doors.Count; i++)
            {
                PortalDoorInfo door = doors[i];
                if (door.masterID == roleID)
                {
                    removeIndex = i;
                    break;
                }
            }

            if (removeIndex >= 0)
            {
                doors.RemoveAt(removeIndex);
            }

            // Closing and unregistering the frame stops it from referring to a door that no longer
            // exists.
            if (roleID == PortalDoorFrame.masterID)
            {
                App.game.guiMgr.CloseFrame("PortalDoor");
                PortalDoorFrame.UnRegister();
            }

        }

        /// <summary>
        /// Destroys every door object and UI and empties all three lists. Hidden door masters are
        /// not shown again here.
        /// </summary>
        public void clearDoors()
        {
            for (int i = 0; i < doorObjects.Count; i++)
            {
                GameObject.Destroy(doorObjects[i]);
                doorObjects[i] = null;
            }
            doorObjects.Clear();
            for (int i = 0; i < doorUIs.Count; i++)
            {
                GameObject.Destroy(doorUIs[i]);
                doorUIs[i] = null;
            }
            doorUIs.Clear();
            doors.Clear();
        }

        /// <summary>
        /// Checks the data list `doors`, not the spawned objects.
        /// </summary>
        public bool ifContainTargetDoor(int roleID)
        {
            foreach (PortalDoorInfo door in doors)
            {
                if (door.masterID == roleID)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
