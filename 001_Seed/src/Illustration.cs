/*
 * Init stores the entries and rewinds the key to -1, then calls Next to show key 0. Update counts
 * the current entry's time down each frame and moves on when it reaches zero. Keys must run 0, 1,
 * 2 without gaps. The first missing key ends the show: it clears infos so Update stops, and sends
 * illustration_close.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the pictures in key order, each with its caption and voice for its time; after the last
/// one it closes.
/// </summary>
public class Illustration : MonoBehaviour
{
    public static Illustration Instance = null;

    public DynamicTexture image;
    public UILabel text;
    public AudioSource audioSource;

    private Dictionary<int, IllustrationUIInfo.IllustrationInfo> infos;
    private int index;
    private float time;

    void Awake()
    {
        Instance = this;
    }

    public void Init(Dictionary<int, IllustrationUIInfo.IllustrationInfo> infos)
    {
        this.infos = infos;
        // Next increments before it looks the key up, so starting at -1 makes the first shown key
        // 0.
        index = -1;
        Next();
    }

    void Update()
    {
        if (infos == null)
        {
            return;
        }
        // Any overshoot below zero is not carried over, because Next sets time fresh.
        time -= Time.deltaTime;
        if (time <= 0)
        {
            Next();
        }
    }

    private void Next()
    {
        index++;
        if (!infos.ContainsKey(index))
        {
            infos = null;
            Seed.App.game.guiMgr.sendEvnet("illustration_close", string.Empty);
            return;
        }
        IllustrationUIInfo.IllustrationInfo info = infos[index];
        image.SetTexture(info.imageName);
        text.text = info.text;
        audioSource.clip = info.audClip;
        audioSource.Play();
        // timeMS is in milliseconds. For example, 2500 shows the entry for 2.5 seconds.
        time = info.timeMS / 1000f;
    }
}
