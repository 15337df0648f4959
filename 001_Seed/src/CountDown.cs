/*
 * Plays a scaling countdown on one label. Play shows the number and grows obj from zero to 1.3
 * over the step time minus 0.05 seconds. OnComplete1 fires a sound callback and shrinks obj back
 * to 1 over 0.05 seconds, then OnComplete2 calls Play with one less, or fires the finish callback
 * at zero. Example: Play(3, "GO", 1) shows 3, 2, 1, then GO, one second each.
 */
using UnityEngine;

public class CountDown : MonoBehaviour
{
    public delegate void FinishEvent();
    public delegate void FinishSoundEvent();
    public delegate void SoundEvent();

    public GameObject obj;
    public UILabel label;
    public FinishEvent finishEventCallBack;
    public FinishSoundEvent finishSoundEventCallBack;
    public SoundEvent soundEventCallBack;
    public static CountDown Instance = null;
    void Awake()
    {
        Instance = this;
    }
    const float fbackTime = 0.05f;
    string desc;
    float fTime;
    int Num;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play(int num, string str, float time = 0)
    {
        // Only a positive time stores the text and step time. The repeated calls pass 0, so both
        // values carry over between steps.
        if (time > 0)
        {
            desc = str;
            fTime = time;
        }
        Num = num;
        // At zero, the stored text replaces the number only if it has more than one character.
        if (num == 0 && desc.Length > 1)
        {
            label.text = desc;
        }
        else
        {
            label.text = num.ToString();
        }

        obj.transform.localScale = new Vector3(0, 0, 1);
        // With a step time of 0.05 or less no tween starts, so the chain stops and no callback
        // fires.
        if (fTime > fbackTime)
        {
            iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1f), "time", fTime - fbackTime, "islocal", true, "oncomplete", "OnComplete1", "oncompletetarget", gameObject));
        }
    }

    void OnComplete1()
    {
        // Above 1 the tick sound plays, at 1 the final sound plays, and at 0 neither plays. These
        // callbacks must be assigned before use.
        if (Num > 1)
        {
            soundEventCallBack();
        }
        else if (Num == 1)
        {
            finishSoundEventCallBack();
        }
        iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(1, 1, 1), "time", fbackTime, "islocal", true, "oncomplete", "OnComplete2", "oncompletetarget", gameObject));
    }

    void OnComplete2()
    {

        if (Num > 0)
        {
            int tNum = Num - 1;
            Play(tNum,string.Empty);
        }
        else {
            finishEventCallBack();
        }
    }

}
