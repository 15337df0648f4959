/*
 * Keeps a vertical column of player head icons keyed by network id, each showing level, a career
 * sprite and an HP ring, plus an attack-count display. The template child named Transform, found
 * in Start, doubles as the first entry; later entries are clones placed 75 units apart below it,
 * so Start must run before any AddUser call. Update refreshes every ring from the live
 * PlayerObject each frame and counts down the local player's attack display life, which
 * setAttackNum resets to 5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

namespace Seed
{
    class UserHeadFrame : GUIFrame
    {
        public static UserHeadFrame Instance = null;

        UnityEngine.GameObject CopyItem;



        /// <summary>
        /// One displayed head: its UI transform and the network id it belongs to. netId is unique
        /// within playerItems because AddUser skips duplicates.
        /// </summary>
        public class PlayerInfo
        {
            public UnityEngine.Transform trans;
            public long netId;
        }
        public List<PlayerInfo> playerItems = new List<PlayerInfo>();
        UnityEngine.Transform Panel;


        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        AttackNum attackNum;
        public override void Start()
        {
            base.Start();
            Panel = Root.transform.FindChild("Camera/Anchor/Panel");
            CopyItem = Panel.FindChild("Transform").gameObject;
            attackNum = Panel.FindChild("AttackNum").GetComponent<AttackNum>();
        }


        public override void Update()
        {
            base.Update();
            if (App.game == null || App.game.localUserData == null || App.game.localUserData.actorData == null)
                return;
            // totalAttack drops to 0 about 5 seconds after the last setAttackNum call, since that
            // call sets totalAttackLife to 5 and each frame subtracts deltaTime.
            if (App.game.localUserData.actorData.totalAttackLife > 0)
            {
                App.game.localUserData.actorData.totalAttackLife -= Time.deltaTime;

                if (App.game.localUserData.actorData.totalAttackLife <= 0)
                {
                    App.game.localUserData.actorData.totalAttack = 0;
                }
            }
            foreach (PlayerInfo item in playerItems)
            {
                PlayerObject po = ObjectContainer.GetPlayerObject(item.netId);
                // Players with no live object are skipped and keep their last ring value. The ring
                // fraction uses float division, so HP 300 of 1200 gives 0.25.
                if (po == null)
                    continue;
                item.trans.FindChild("head").GetComponent<NGUIAnnularSlider>().currentvalue = po.actorData.HP * 1.0f / po.actorData.HPMAX;
            }

        }
        /// <summary>
        /// 设置头像是显示本人，传true 显示红条
        /// </summary>
        /// <param name="ismyself"></param>
        public void setMyself(bool ismyself)
        {
            // CopyItem, wherever it sits in the list, is only shown or hidden; clones are destroyed.
            for (int i = 0; i < playerItems.Count; ++i)
            {
                if (playerItems[i].trans != CopyItem.transform)
                    GameObject.DestroyImmediate(playerItems[i].trans.gameObject);
            }

            // The list is emptied even when CopyItem stays visible, so Update stops refreshing it
            // and the next AddUser reuses it as entry 0.
            playerItems.Clear();

            CopyItem.SetActiveRecursively(ismyself);
            if (ismyself)
            {
                CopyItem.transform.FindChild("head").GetComponent<PlayerIcon>().SetExpColor(true);
            }
            else
            {
                CopyItem.transform.FindChild("head").GetComponent<PlayerIcon>().SetExpColor(false);
            }
        }

        public void AddUser(long netid, int career, int level)
        {
            // Adds the user with a full HP ring (1).
            AddUser(netid,career,level,1);
        }

        public void AddUser(long netid,int career,int level,float hp)
        {
            //检测是否已经存在头像了
            foreach (PlayerInfo item in playerItems)
            {
                if (netid == item.netId)
                    return;
            }

            // An empty list reuses the template itself as entry 0 instead of cloning it.
            if (playerItems.Count == 0)
            {
                CopyItem.SetActiveRecursively(true);
                PlayerInfo info = new PlayerInfo();
                info.netId = netid;
                info.trans = CopyItem.transform;
                playerItems.Add(info);
            }
            else
            {
                Transform obj = (GameObject.Instantiate(CopyItem) as GameObject).transform;
                obj.gameObject.SetActiveRecursively(true);
                obj.parent = CopyItem.transform.parent;
                obj.localScale = CopyItem.transform.localScale;
                // Clones are placed by current count. With two entries, the new one gets y =
                // -75*2+1 = -149 and a MoveToHere delay of 0.3+0.3*3 = 1.2.
                obj.localPosition = new Vector3(0, -75 * playerItems.Count + 1, 0);
                obj.GetComponent<MoveToHere>().delay = 0.3f + 0.3f * (playerItems.Count + 1);
                PlayerInfo info = new PlayerInfo();
                info.netId = netid;
                info.trans = obj;
                playerItems.Add(info);
            }

            playerItems[playerItems.Count - 1].trans.FindChild("head/num").GetComponent<UILabel>().text = level.ToString();
            playerItems[playerItems.Count - 1].trans.FindChild("head").GetComponent<NGUIAnnularSlider>().currentvalue = hp;

            string spriteName = "headhou";
            // Career 2 uses headhu; every other value falls back to headhou.
            if (career == 2)
                spriteName = "headhu";
            playerItems[playerItems.Count - 1].trans.FindChild("head/icon").GetComponent<UISprite>().spriteName = spriteName;
        }
        public void RemoveUser(long netid)
        {
            //检测是否已经存在头像了
            for (int i = 0; i < playerItems.Count; ++ i)
            {
                if (playerItems[i].netId == netid)
                {
                    // Entry 0 is treated as the template, which is hidden rather than destroyed.
                    if (i == 0)
                    {
                        CopyItem.SetActiveRecursively(false);
                    }
                    else
                    {
                        GameObject.DestroyImmediate(playerItems[i].trans.gameObject);
                    }
                    playerItems.RemoveAt(i);
                    // Entries after the removed one are re-placed at the template position plus
                    // index times -75. For example, removing entry 1 of three moves the old entry
                    // 2 to index 1 at y offset -75.
                    for (int a = i; a < playerItems.Count; ++ a)
                    {
                        playerItems[a].trans.localPosition = CopyItem.transform.localPosition + new Vector3(0, a * -75, 0);
                    }
                    break;
                }
            }


        }

        public void setHp(long netid ,float hp)
        {
            // Only the first entry with this netid is updated; an unknown netid is ignored.
            foreach (PlayerInfo item in playerItems)
            {
                if (item.netId == netid)
                {
                    item.trans.FindChild("head").GetComponent<NGUIAnnularSlider>().currentvalue = hp;
                    break;
                }
            }
        }

        public void setLevel(long netid, int level)
        {
            foreach (PlayerInfo item in playerItems)
            {
                if (item.netId == netid)
                {
                    item.trans.FindChild("head/num").GetComponent<UILabel>().text = level.ToString();
                    break;
                }
            }
        }

        public void setAttackNum(int attackNum)
        {
            // Restarts the 5-second life that Update counts down before clearing totalAttack.
            App.game.localUserData.actorData.totalAttackLife = 5;
            this.attackNum.Play(attackNum);
        }
    }
}
