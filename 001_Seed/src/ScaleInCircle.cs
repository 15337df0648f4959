/*
 * Makes an object pulse in a loop. Start uses iTween to ping-pong the local scale linearly between
 * its current value and that value plus end, using time (1 second when not positive) and delay (0
 * when not positive).
 */
using UnityEngine;

public class ScaleInCircle : MonoBehaviour
{
    public Vector3 end;
    private Vector3 distance;
    public float time = 0f;
    public float delay = 0f;
    public const float timeB = 1f;
    public const float delayB = 0f;
    private float _time;
    private float _delay;
    private bool isStart = false;
    
    private void Start()
    {
        distance = transform.localScale + end;
        isStart = true;
        _time = time;
        _delay = delay;
        if (time<=0f)
            _time = timeB;
        if (delay <= 0f)
            _delay = delayB;
        init();
    }

    void init()
    {
        if (!isStart)
            return;

        iTween.ScaleTo(gameObject, iTween.Hash("scale", distance, "time", _time, "islocal", true, "delay", _delay, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    /// <summary>
    /// The first OnEnable runs before Start, so the isStart guard skips it; later re-enables start
    /// the tween again.
    /// </summary>
    void OnEnable()
    {
        init();
    }
}
