/*
 * Shows up to two reward entries, each an icon texture and a count. An entry whose count is zero
 * or less is scaled to zero, and its icon and label are not touched.
 */
using UnityEngine;

public class TournamentRankReward : MonoBehaviour {
    public Transform r1Tra;
    public DynamicTexture r1Dy;
    public UILabel r1Lab;

    public Transform r2Tra;
    public DynamicTexture r2Dy;
    public UILabel r2Lab;

    public void SetInfo(TournamentUIInfo.RankReward info) {
        if (info.r1Numb > 0) {
            r1Tra.localScale = Vector3.one;
            r1Dy.SetTexture(info.r1Icon);
            r1Lab.text = info.r1Numb.ToString();
        }
        else {
            r1Tra.localScale = Vector3.zero;
        }

        if (info.r2Numb > 0) {
            r2Tra.localScale = Vector3.one;
            r2Dy.SetTexture(info.r2Icon);
            r2Lab.text = info.r2Numb.ToString();
        }
        else {
            r2Tra.localScale = Vector3.zero;
        }
    }
}
