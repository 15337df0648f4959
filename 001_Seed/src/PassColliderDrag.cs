/*
 * Forwards drag deltas this object receives to Pass.Instance, so dragging it pans the map.
 */
using UnityEngine;

public class PassColliderDrag : MonoBehaviour {

    void OnDrag(Vector2 delta) {
        Pass.Instance.OnDrag(delta);
    }
}
