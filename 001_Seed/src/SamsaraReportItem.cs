/*
 * One reward entry. On click it works out its state from which Trans marker is visible and sends
 * its NetId and that state as a comma-separated event argument, for example "12,1".
 */
using UnityEngine;

public class SamsaraReportItem : MonoBehaviour {

    public DynamicTexture Icon;

    public UILabel Num;

    public int NetId;

    public UILabel[] Title = new UILabel[3];
    public Transform[] Trans = new Transform[3];

    void OnClick()
    {
        // Stays 0 when no marker is visible. Otherwise the first visible marker, checked in order
        // 0, 1, 2, wins.
        int state = 0;
        if(Trans[0].localScale != Vector3.zero)
        {
            state = 0;
        }else if(Trans[1].localScale != Vector3.zero)
        {
            state = 1;
        }else if(Trans[2].localScale != Vector3.zero)
        {
            state = 2;
        }

        // A click counts only after the shared NGUICommonTools.sNextClickTime has passed, and each
        // accepted click pushes that time 0.3 seconds ahead.
        if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("SamsaraReport_OnClick", NetId.ToString() + "," + state.ToString());
            NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
        }
    }
}
