/*
 * Shows a stage number and name with color tweens that are set up on wake, and reports the end of
 * the talk through a GUI manager event.
 */
using System.Timers;
using UnityEngine;

public class CounterpartTalk : MonoBehaviour
{
    public static CounterpartTalk Instance = null;
    public UILabel titleNo;
    public UILabel titleName;
    public TweenColor titleNoTween;
    public TweenColor titleNameTween;

    void Awake()
    {
        Instance = this;
        InitTweens();
    }

    public void InitTweens()
    {
        // Both tweens play once over 3 seconds. They are enabled and their objects activated, so
        // they start as soon as this component wakes.
        titleNoTween.style = UITweener.Style.Once;
        titleNoTween.duration = 3f;
        titleNameTween.style = UITweener.Style.Once;
        titleNameTween.duration = 3f;

        titleNoTween.enabled = true;
        titleNameTween.enabled = true;
        titleNoTween.gameObject.SetActive(true);
        titleNameTween.gameObject.SetActive(true);
    }

    public void setTitleNo(string text)
    {
        titleNo.text = text;
    }

    public void setTitleName(string text)
    {
        titleName.text = text;
    }

    public void sendEvent()
    {
        // Posts the event name with an empty payload.
        Seed.App.game.guiMgr.sendEvnet("CounterpartTalk_Finish", string.Empty);
    }

}
