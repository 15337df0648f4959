/*
 * Passes drag deltas to the registered ModelControl delegate, reached through the static Instance;
 * with no delegate set, drags are ignored.
 */
using UnityEngine;

public class PetModelControl : MonoBehaviour {

    public delModelControl ModelControl;

    public static PetModelControl Instance = null;
    void Awake()
    {
        Instance = this;
    }

    private void OnDrag(Vector2 delta)
    {
        if (ModelControl != null)
        {
            ModelControl(delta);
        }
    }
}
