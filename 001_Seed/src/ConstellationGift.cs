/*
 * Shows one reward chest in the state given by Constellation.SetGiftInfo and passes drags on it to
 * the page-swipe handler.
 */
using UnityEngine;

/// <summary>
/// Reward chest marker; a claimed chest (geted) is hidden, other states swap its two faces.
/// </summary>
public class ConstellationGift : MonoBehaviour {

    public Transform canGetTra;
    public Transform cantGetTra;

    public int numb;


    /// <summary>
    /// Both the canGet and cantGet branches reset the chest's own scale, so a chest hidden as geted
    /// becomes visible again in either state.
    /// </summary>
    public void SetState(ConstellationUIInfo.GiftInfo.State state)
    {
        if (state == ConstellationUIInfo.GiftInfo.State.geted)
        {
            gameObject.transform.localScale = Vector3.zero;
        }
        else if (state == ConstellationUIInfo.GiftInfo.State.canGet)
        {
            gameObject.transform.localScale = Vector3.one;
            canGetTra.localScale = Vector3.one;
            cantGetTra.localScale = Vector3.zero;
        }
        else if (state == ConstellationUIInfo.GiftInfo.State.cantGet)
        {
            gameObject.transform.localScale = Vector3.one;
            canGetTra.localScale = Vector3.zero;
            cantGetTra.localScale = Vector3.one;
        }
    }



    /// <summary>
    /// Forwarding lets a drag that starts on the chest still swipe pages.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        Constellation.Instance.OnDrag(delta);
    }
}
