/*
 * Plays a four-step page-flip rotation on this object, each step taking a quarter of time and
 * chained by iTween oncomplete names. isDrag blocks a new flip until RotateEnd clears it. Example:
 * time 0.5 gives 0.125 s per step.
 */
using UnityEngine;

public class UIPage : MonoBehaviour {
    public delegate void TriggerEvent();

    private bool isDrag; //是否在拖动中
    public TriggerEvent triggerEvent;
    public float time = 0.5f;
    public float z = 3;

    public bool CanDrag()
    {
        if(!isDrag)
            return true;
        return false;
    }

    public void RotateBegin(bool isLeft)
    {
        if (isDrag)
            return;
        isDrag = true;
        // The first step turns the page to 45° yaw, tilted by z. The tilt's sign depends on the
        // flip direction.
        PhaseA(isLeft);
    }

    private void PhaseA(bool isLeft)
    {
        float newZ = z;
        if (!isLeft)
            newZ = -z;
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 45, newZ), "islocal", true, "time",time/4, "easetype", iTween.EaseType.easeInQuint,"oncomplete", "PhaseB", "onCompleteParams", isLeft));
    }

    private void PhaseB(bool isLeft)
    {
        // At 90° yaw the page is seen edge-on.
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "islocal", true, "time",time/4, "easetype", iTween.EaseType.easeOutQuint, "oncomplete", "PhaseC", "onCompleteParams", isLeft));
    }

    private void PhaseC(bool isLeft)
    {
        float newZ = z;
        if (!isLeft)
            newZ = -z;
        // triggerEvent is called at 90°, between turning away and turning back. It must be
        // assigned before a flip starts.
        triggerEvent();
        // The tilt's sign is reversed for the return half, and the page ends back at zero rotation
        // in PhaseD.
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 45, -newZ), "islocal", true,"time",time/4, "easetype", iTween.EaseType.linear,"oncomplete", "PhaseD"));
    }

    private void PhaseD()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "islocal", true, "time", time/4, "easetype", iTween.EaseType.linear,"oncomplete","RotateEnd"));
    }

    private void RotateEnd()
    {
        isDrag = false;
    }
}
