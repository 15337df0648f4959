/*
 * Forwards a trigger contact to the assigned callback, along with this object's netId and skillId,
 * but only when the entering collider is on the Player layer.
 */
using UnityEngine;

public class PropsTrigger : MonoBehaviour {

    public long netId;
    public int skillId;
    public TriggerCallBack triggerCallBack;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer != LayerMask.NameToLayer("Player")) {
            return;
        }
        if (triggerCallBack != null) {
            triggerCallBack(this.gameObject,other.gameObject,netId,skillId);
        }
    }
}
