/*
 * Raises scene trigger events when a Player or ThroughPlayer object enters this box or, through
 * CheckPlayer, comes within width of it, as long as check is true. Start caches the layer ids and
 * adds a solid child collider. OnTriggerEnter and CheckPlayer both pass through
 * CheckOnTriggerEnter before sendMessage hands the contact to the active PvE or PvP scene state.
 */
using System.Collections.Generic;
using UnityEngine;
using Seed;

public class PveTrigger : MonoBehaviour {
    public float radius;
    public bool check = true;
    GameObject triggerObject;
    private float circle = 1;
    private List<GameObject> colliderList = new List<GameObject>();

    public float width;
    private int layer_player, layer_throughPlayer;

	// Use this for initialization
	void Start () {
        triggerObject = this.gameObject;
        layer_player = LayerMask.NameToLayer("Player");
        layer_throughPlayer = LayerMask.NameToLayer("ThroughPlayer");

        //inside
        BoxCollider collider = this.GetComponent<BoxCollider>();
        GameObject inside_collider = new GameObject("inside_collider");
        inside_collider.transform.parent = this.transform;
        inside_collider.transform.localScale = Vector3.one;
        inside_collider.transform.localPosition = Vector3.zero;
        inside_collider.transform.localEulerAngles = Vector3.zero;

        BoxCollider inside_boxCollider = inside_collider.AddComponent<BoxCollider>();
        inside_boxCollider.isTrigger = false;
        inside_boxCollider.size = collider.size;
        // Collapses the shorter horizontal side to zero so the child becomes a thin solid wall
        // along the longer side; for example, size (2,3,10) becomes (0,3,10).
        if (inside_boxCollider.size.x <= inside_boxCollider.size.z) {
            inside_boxCollider.size = new Vector3(0, inside_boxCollider.size.y, inside_boxCollider.size.z);
        } else {
            inside_boxCollider.size = new Vector3(inside_boxCollider.size.x, inside_boxCollider.size.y, 0);
        }
	}

    private void CheckPlayer() {
        foreach (PlayerObject po in ObjectContainer.playerObjects.Values) {
            // Skips dead players and any player whose objectType is not 1.
            if (po.actorData.HP <= 0 || po.actorData.objectType != 1) {
                continue;
            }
            float wid = (float)CommonTools.DistanceOfTwoObject(triggerObject, po.model.baseModel, false);
            if (wid <= width) {
                CheckOnTriggerEnter(po.model.baseModel);
            }
        }
    }


    void CheckOnTriggerEnter(GameObject other) {
        if (other.gameObject.layer != layer_player && other.gameObject.layer != layer_throughPlayer) {
            return;
        }

        if (!check) {
            return;
        }

        // Only a radius of zero or less leads to a send from this path.
        if (radius > 0) {
        } else {
            sendMessage(other.gameObject);
        }
    }

    void OnTriggerEnter(Collider other) {
        CheckOnTriggerEnter(other.gameObject);
    }

    void OnRadiusEnter(Collider other) {
        Vector3 pos = other.transform.position - this.transform.position;
        // Compares the squared distance with radius squared to avoid a square root; with radius 2
        // and offset (1,1,1), 3 <= 4, so it sends.
        float dis2 = pos.x * pos.x + pos.y * pos.y+(pos.z*pos.z);
        if (dis2 <= radius * radius) {
            sendMessage(other.gameObject);
        }
    }

    void sendMessage(GameObject other) {
        // Scene states other than PvE, PvP and tournament drop the contact.
        if (App.game.sceneMgr.State is Seed.PveSceneState) {
            PveSceneState sceneState = App.game.sceneMgr.State as PveSceneState;
            sceneState.bumpTrigger(this.gameObject, other);
        }else if (App.game.sceneMgr.State is Seed.PvpSceneState || App.game.sceneMgr.State is TournamentSceneState) {
            PvpSceneState sceneState = App.game.sceneMgr.State as PvpSceneState;
            sceneState.bumpTrigger(this.gameObject, other);
        }
    }

}
