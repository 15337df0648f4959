using UnityEngine;

/// <summary>
/// Slides the object in from the begin position to the position it had in the scene, and back
/// out again on MoveToBack; the sibling of ScaleToHere.
/// </summary>
public class MoveToHere : MonoBehaviour
{
    public delegate void MoveEnd();

    public Vector3 begin;
    private Vector3 distance;
    public float time = 0f;
    public float delay = 0f;
    public const float timeB = 0.5f;
    private float _time;
    private MoveEnd moveBackEnd;

    void Start()
    {
        // The scene position becomes the target, so it must be read before it is overwritten
        // with begin.
        distance = gameObject.transform.localPosition;
        gameObject.transform.localPosition = begin;
        // A time of zero or less falls back to the default.
        _time = time > 0f ? time : timeB;
        iTween.MoveTo(gameObject, iTween.Hash("position", distance, "time", _time, "islocal", true, "easetype", iTween.EaseType.easeOutCubic, "delay", delay));
    }

    /// <summary>
    /// Slides back to begin; onEnd, if given, is called once there.
    /// </summary>
    public void MoveToBack(MoveEnd onEnd)
    {
        moveBackEnd = onEnd;
        iTween.MoveTo(gameObject, iTween.Hash("position", begin, "time", _time, "islocal", true, "easetype", iTween.EaseType.easeInCubic,
            "oncomplete", "OnMoveBackEnd", "oncompletetarget", gameObject));
    }

    private void OnMoveBackEnd()
    {
        if (moveBackEnd != null)
        {
            moveBackEnd();
        }
    }
}
