/*
 * Keeps a static registry of PlayerObject instances keyed by net id and decides which of them are
 * displayed, capping the displayed set at DisplayMax by distance to the local user.
 * AddPlayerObject registers an object and, in an NpcSceneState, queues player-type objects in
 * waitingObjects; PlayerUpdate runs each object's Update, clears the frame's whitelist and
 * blacklist, then drains the queue through AddPlayerToDisplayList. RemovePlayerObject only
 * schedules destruction, which PlayerLateUpdate performs, so PlayerUpdate must run before
 * PlayerLateUpdate. Displayed, hidden and destroyed ids are tracked in separate static lists that
 * all methods share.
 */
using System.Collections.Generic;
using UnityEngine;
using Seed;

namespace Seed
{ 
    class ObjectContainer
    {
        /// <summary>
        /// Stays 0 until the first AddPlayerToDisplayList call sets it to 50.
        /// </summary>
        public static int DisplayMax = 0;

        public static Dictionary<long, PlayerObject> playerObjects = new Dictionary<long, PlayerObject>();

        /// <summary>
        /// 将要移除的角色ID列表
        /// 在LateUpdate中将角色对象销毁
        /// </summary>
        public static List<long> removePlayerList = new List<long>();

        /// <summary>
        /// 显示对象列表
        /// </summary>
        public static List<long> displayObjects = new List<long>();
        /// <summary>
        /// 隐藏对象列表
        /// </summary>
        public static List<long> hideObjects = new List<long>(); 

        /// <summary>
        /// 等待对象列表（在显示列表中达到上限时，暂时先放入隐藏队列中）
        /// </summary>
        public static List<long> waitingObjects = new List<long>(); 

        /// <summary>
        /// 白名单列表（这一帧新增的显示对象）
        /// </summary>
        public static List<long> whitelist = new List<long>(); 

        /// <summary>
        /// 黑名单列表（这一帧新增的隐藏对象）
        /// </summary>
        public static List<long> blacklist = new List<long>();

        public static void AddPlayerToDisplayList(long netId)
        {
            // The cap is reset on every call, so any other value assigned to DisplayMax lasts only
            // until the next call.
            DisplayMax = 50;
            if (netId < 0)
            {
                return;
            }

            // An id already in either list is never placed twice, which also makes duplicate
            // entries in waitingObjects harmless.
            if (displayObjects.Contains(netId) || hideObjects.Contains(netId))
            {
                return;
            }

            PlayerObject playerObj = GetPlayerObject(netId);
            if (playerObj == null)
            {
                return;
            }

            if (displayObjects.Count < DisplayMax)
            {
                displayObjects.Add(netId);
                // The local user can take a display slot but is never recorded in the whitelist.
                if (netId != App.game.localUserData.UserID)
                {
                    whitelist.Add(netId);
                }
                
            }
            else
            {
                // Distances are compared squared, which skips the square root and keeps the order.
                // If no displayed object other than the local user is found, maxn stays 0 and the
                // newcomer is hidden.
                double maxn = 0;
                long maxId = -1;
                PlayerObject hostObj = GetPlayerObject(App.game.localUserData.UserID);
                //取现在正在显示的对象中离自己最远的对象
                for (int i = 0; i < displayObjects.Count; i++)
                {
                    if (displayObjects[i] == App.game.localUserData.UserID)
                    {
                        continue;
                    }
                    PlayerObject pObj = GetPlayerObject(displayObjects[i]);
                    if (pObj != null)
                    {
                        Vector3 pos = hostObj.Position - pObj.Position;
                        double n = pos.x * pos.x + pos.y * pos.y + pos.z * pos.z;
                        if (n > maxn)
                        {
                            maxn = n;
                            maxId = displayObjects[i];
                        }
                    }
                }

                Vector3 pos2 = playerObj.Position - hostObj.Position;
                double n2 = pos2.x * pos2.x + pos2.y * pos2.y + pos2.z * pos2.z;
                // The test is strict, so a newcomer at the same distance as the farthest displayed
                // object stays hidden. Example: the farthest is at squared distance 400 (20 units)
                // and the newcomer at 100 (10 units), so they swap.
                if (n2 < maxn)
                {
                    //如果要显示的角色比当前显示的最远角色还近，则将角色隐藏，并替换角色
                    //角色取消显示
                    PlayerObject remObj = GetPlayerObject(maxId);
                    remObj.Display = false;
                    remObj.ShowModel(false);
                    //将角色从当前显示列表中移除
                    displayObjects.Remove(maxId);
                    //替换角色添加到隐藏显示列表
                    hideObjects.Add(maxId);
                    //加入到黑名单中
                    blacklist.Add(maxId);
                    // An id that was whitelisted and blacklisted in the same frame is dropped from
                    // both lists, so the frame's changes show neither entry for it.
                    if(whitelist.Contains(maxId))
                    {
                        whitelist.Remove(maxId);
                        blacklist.Remove(maxId);
                    }


                    displayObjects.Add(netId);
                    whitelist.Add(netId);
                }
                else
                {
                    // A newcomer that loses the comparison waits in hideObjects as a candidate for
                    // a later free slot.
                    hideObjects.Add(netId);
                    //角色取消显示
                    playerObj.Display = false;
                    playerObj.ShowModel(false);
                }
            }
        }


        /// <summary>
        /// 当角色消失时，将角色从显示队列中移除
        /// </summary>
        /// <param name="netId"></param>
        public static void RemovePlayerFromDisplayList(long netId)
        {
            if (netId < 0)
            {
                return;
            }

            // A hidden id holds no slot, so removing it needs no replacement.
            if (hideObjects.Contains(netId))
            {
                hideObjects.Remove(netId);
                return;
            }

            if (displayObjects.Contains(netId))
            {
                double minn = 0;
                long minId = -1;
                PlayerObject hostObj = GetPlayerObject(App.game.localUserData.UserID);
                //找出在显示队列中离自己最近的替补角色
                for (int i = 0; i < hideObjects.Count; i++)
                {
                    PlayerObject pObj = GetPlayerObject(hideObjects[i]);
                    Vector3 pos = hostObj.Position - pObj.Position;
                    double n = pos.x * pos.x + pos.y * pos.y + pos.z * pos.z;
                    // minId == -1 marks "nothing chosen yet", so the first hidden object is always
                    // taken as the starting candidate, whatever its distance.
                    if (minId == -1 || n < minn)
                    {
                        minn = n;
                        minId = hideObjects[i];
                    }
                }

                displayObjects.Remove(netId);
                //加入到黑名单中
                blacklist.Add(netId);
                // When hideObjects is empty, the slot simply stays free.
                if (minId != -1)
                {
                    displayObjects.Add(minId);
                    whitelist.Add(minId);
                    hideObjects.Remove(minId);
                }                
            }
        }

        public static void AddPlayerObject(long netId, PlayerObject playerObject)
        {
            if (playerObject == null)
            {
                return;
            }
            // A second registration under the same id keeps the first object, but the id can still
            // be queued below.
            if (!playerObjects.ContainsKey(netId))
            { 
                playerObjects.Add(netId, playerObject);
            }

            // Queued ids join the display lists only at the next PlayerUpdate, after the object
            // updates have run.
            if (App.game.sceneMgr.State is NpcSceneState && playerObject.actorData.objectType == ObjectType.player)
            {
                //显示等待一下再参与玩家计数
                waitingObjects.Add(netId);
            }
            
            
        }



        public static void RemovePlayerObject(long netId)
        {
            if (!playerObjects.ContainsKey(netId))
            {
                return;
            }

            // Destruction is deferred to PlayerLateUpdate. RemoveAll clears every queued copy, so
            // a removed id is not displayed afterwards.
            removePlayerList.Add(netId);
            waitingObjects.RemoveAll(x => x == netId);

            if (App.game.sceneMgr.State is NpcSceneState)
            {
                RemovePlayerFromDisplayList(netId);
            }
        }
        
        /// <summary>
        /// Returns null for unknown ids; the display methods rely on this to skip unregistered
        /// objects.
        /// </summary>
        public static PlayerObject GetPlayerObject(long netId)
        {
            if (playerObjects.ContainsKey(netId))
            {
                return playerObjects[netId];
            }
            return null;
        }



        /// <summary>
        /// FIXED UPDATE 
        /// </summary>
        public static void FixedUpdate()
        {
            // The dictionary is changed only in PlayerLateUpdate and DestroyAllPlayers. Changing a
            // Dictionary while enumerating its Keys throws.
            foreach (long id in playerObjects.Keys)
            {
                playerObjects[id].FixedUpdate();
            }
        }

        /// <summary>
        /// UPDATE
        /// </summary>
        public static void PlayerUpdate()
        {
            foreach(long id in playerObjects.Keys)
            {
                playerObjects[id].Update();
            }

            // The whitelist and blacklist hold only the changes made since the previous object
            // updates, and are emptied once the object updates have run.
            if (whitelist.Count > 0 || blacklist.Count > 0)
            {
                whitelist.Clear();
                blacklist.Clear();
            }

            // Whitelist and blacklist entries added while draining survive until the next
            // PlayerUpdate's object updates.
            for (int i = 0; i < waitingObjects.Count; i++)
            {
                AddPlayerToDisplayList(waitingObjects[i]);
            }
            waitingObjects.Clear();
        }

        /// <summary>
        /// LATE UPDATE
        /// </summary>
        public static void PlayerLateUpdate()
        {
            for(int i = 0; i < removePlayerList.Count; ++i)
            {
                long playerId = removePlayerList[i];
                // Ids already gone, or listed twice, are skipped by this check.
                if (playerObjects.ContainsKey(playerId))
                {
                    PlayerObject playerObject = playerObjects[playerId];
                    // The entry leaves the registry before Destroy runs, so lookups during
                    // destruction no longer find it.
                    playerObjects.Remove(playerId);
                    playerObject.Destroy();
                    playerObject = null;
                }
            }
            if(removePlayerList.Count > 0)
            {
                removePlayerList.Clear();
            }
        }

        public static void DestroyAllPlayers()
        {
            // The keys are copied first, so the dictionary is not enumerated while objects are
            // destroyed. It is then cleared in one step.
            List<long> deleteList = new List<long>();
            foreach (long id in playerObjects.Keys)
            {
                deleteList.Add(id);
            }

            foreach (long id in deleteList)
            {
                PlayerObject playerObject = playerObjects[id];
                playerObject.Destroy();
                playerObject = null;
            }
            playerObjects.Clear();

            removePlayerList.Clear();

            displayObjects.Clear();
            hideObjects.Clear();
            whitelist.Clear();
            blacklist.Clear();
        }

        public static int GetObjectType(long id)
        {
            if(playerObjects.ContainsKey(id))
            {
                return playerObjects[id].actorData.objectType;
            }
            // Unknown ids report none instead of throwing.
            return ObjectType.none;
        }

        public static PlayerObject GetPlayerObjectByClientId(int id)
        {
            // Linear scan that returns the first match in the dictionary's enumeration order, or
            // null when no client id matches.
            foreach (PlayerObject player in playerObjects.Values)
            {
                if(player.actorData.clientId == id)
                {
                    return player;
                }
            }
            return null;
        }

        public static int StatisticPlayer()
        {
            int count = 0;
            // Objects queued in removePlayerList are still counted until PlayerLateUpdate removes
            // them.
            foreach (PlayerObject player in playerObjects.Values)
            {
                if (player.actorData.objectType == ObjectType.player)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
