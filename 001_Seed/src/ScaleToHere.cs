/*
 * Plays a one-time entrance. Start records the object's current local scale, sets the scale to
 * begin, then tweens back to the recorded scale with elastic easing over time (1.5 seconds when
 * not positive) after delay (0 when not positive).
 */
using UnityEngine;

public class ScaleToHere : MonoBehaviour
{
    public Vector3 begin;
    private Vector3 distance;
    public float time = 0f;
    public float delay = 0f;
    public const float timeB = 1.5f;
    public const float delayB = 0f;
    private float _time;
    private float _delay;
    // Use this for initialization
    void Start()
    {
        distance = gameObject.transform.localScale;
        gameObject.transform.localScale = begin;
        _time = time;
        _delay = delay;
        if (time <= 0f)
            _time = timeB;
        if (delay <= 0f)
            _delay = delayB;
        ScaleTo();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void ScaleTo()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", distance, "time", _time, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic, "delay", _delay));
    }
}
