/*
 * A star button on a page. SetInfo stores its id as the button tag and applies a state. SetState
 * switches among three faces, and drags on the star are forwarded so pages can still be swiped.
 */
using UnityEngine;

public class ConstellationStarItem : MonoBehaviour {

    public Transform activeTra;
    public Transform canActiveTra;
    public Transform cantActiveTra;

    public NGUIButtonEvent buttonEvent;


    public void SetInfo(ConstellationUIInfo.StarItemInfo.State state, int id)
    {
        buttonEvent.Tag = id.ToString();
        SetState(state);
    }

    /// <summary>
    /// active shows only activeTra. canActive shows activeTra with canActiveTra on top. cantActive
    /// shows only cantActiveTra. UpdateStarAndLine calls this directly, so the button tag stays
    /// unchanged.
    /// </summary>
    public void SetState(ConstellationUIInfo.StarItemInfo.State state)
    {
        if (state == ConstellationUIInfo.StarItemInfo.State.active)
        {
            activeTra.localScale = Vector3.one;
            canActiveTra.localScale = Vector3.zero;
            cantActiveTra.localScale = Vector3.zero;
        }
        else if (state == ConstellationUIInfo.StarItemInfo.State.canActive)
        {
            activeTra.localScale = Vector3.one;
            canActiveTra.localScale = Vector3.one;
            cantActiveTra.localScale = Vector3.zero;
        }
        else if (state == ConstellationUIInfo.StarItemInfo.State.cantActive)
        {
            activeTra.localScale = Vector3.zero;
            canActiveTra.localScale = Vector3.zero;
            cantActiveTra.localScale = Vector3.one;
        }
    }




    void OnDrag(Vector2 delta)
    {
        Constellation.Instance.OnDrag(delta);
    }
}
