/*
 * Periodically finds an enemy player near one tracked player and reports it through findresult.
 * Start sets a 0.3 s countdown, LateUpdate runs Check each time the countdown expires, and
 * Research and Disable switch Check on and off. Check skips NpcSceneState scenes and players with
 * 0 HP or less. It also skips players in the tracked player's Group, and reports the first
 * remaining player whose distance is within the stored width.
 */
using UnityEngine;
using System.Timers;
using Seed;

public class AITrigger : MonoBehaviour
{
    public ElapsedEventHandler findresult;
    BoxCollider boxCollider;
    double width;
    long serverId;
    public float Width
    {
        set
        {
            // The square of the assigned value is stored, and Check compares the result of
            // DistanceOfTwoObject against it; Width = 2 stores 4.
            width = value * value;
        }
    }

    public long ServerID {
        set
        {
            serverId = value;
        }
    }

    float checkCircle;
    float checkCircleB;

    void Start()
    {
        checkCircleB = 0.3f;
        checkCircle = checkCircleB;
    }

    bool checkstate = true;

    public void Research()
    {
        checkstate = true;
    }

    public void Disable()
    {
        checkstate = false;
    }

    void Check()
    {
        if (checkstate == false)
            return;

        if (Seed.App.game.sceneMgr.State is NpcSceneState)
        {
            return;
        }

        PlayerObject attacker = ObjectContainer.GetPlayerObject(serverId);

        if (attacker != null)
        {
            // Only the first match found while enumerating ObjectContainer.playerObjects is
            // reported; the break ends the scan.
            foreach (PlayerObject defender in ObjectContainer.playerObjects.Values)
            {
                if (defender.actorData.HP <= 0)
                    continue;
                if (defender.actorData.Group == attacker.actorData.Group)
                    continue;
                if (CommonTools.DistanceOfTwoObject(attacker.model.baseModel, defender.model.baseModel, false) <= width)
                {
                    // The defender goes in the sender slot of the ElapsedEventHandler, and the
                    // event-args slot is null.
                    findresult(defender, null);
                    break;
                }
            }
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The countdown is reset to 0.3 after each check. At 60 fps (deltaTime about 0.0167) that
        // is roughly one check every 18 frames.
        if (checkCircle <= 0)
        {
            Check();
            checkCircle = checkCircleB;
        }
        checkCircle -= Time.deltaTime;
    }
}
