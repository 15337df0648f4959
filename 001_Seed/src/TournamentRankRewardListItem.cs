/*
 * Fills one row of the reward table for the rank range tIndex to bIndex. It also passes the reward
 * to TournamentRankReward and shows the title texture only when titleName is not empty.
 */
using UnityEngine;

public class TournamentRankRewardListItem : MonoBehaviour {
    public Transform[] indexTras;
    public UILabel indexLab;
    public TournamentRankReward reward;
    public DynamicTexture titleDy;

    public void SetInfo(TournamentUIInfo.RewardRankItem info) {
        int idx = info.tIndex;
        // Only values above 3 fold to slot 0, so tIndex 1 to 3 pick their own index visual.
        if (idx > 3) {
            idx = 0;
        }

        for (int i = 0; i < indexTras.Length; i++) {
            if (i == idx) {
                indexTras[i].localScale = Vector3.one;
            }
            else {
                indexTras[i].localScale = Vector3.zero;
            }
        }

        // Example: tIndex 11 and bIndex 20 show "11-20", while tIndex 5 and bIndex 5 show "5".
        if (idx == 0) {
            if (info.tIndex != info.bIndex) {
                indexLab.text = info.tIndex.ToString() + "-" + info.bIndex.ToString();
            }
            else {
                indexLab.text = info.tIndex.ToString();
            }
        }

        reward.SetInfo(info.reward);

        if (info.titleName.CompareTo(string.Empty) == 0) {
            titleDy.transform.localScale = Vector3.zero;
        }
        else {
            titleDy.transform.localScale = Vector3.one;
            titleDy.SetTexture(info.titleName);
        }
    }
}
