/*
 * Forwards drags on the page background to Constellation.OnDrag for swiping.
 */
using UnityEngine;

public class ConstellationPageController : MonoBehaviour {

    

    void OnDrag(Vector2 delta)
    {
        Constellation.Instance.OnDrag(delta);
    }
}
