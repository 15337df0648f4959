/*
 * Shows one daily reward: its name, plus exactly one of three box visuals chosen by the reward's
 * state.
 */
using UnityEngine;

public class TournamentDayRewardItem : MonoBehaviour {
    public UILabel nameLab;
    public Transform[] boxTras = new Transform[3]; 

    public void SetInfo(TournamentUIInfo.DayReward info) {
        nameLab.text = info.name;

        UpdateState(info.type);
    }

    public void UpdateState(TournamentUIInfo.DayReward.Type type) {
        // The enum value is used as the index: cantGet 0, canGet 1, geted 2. boxTras must follow
        // that order.
        for (int i = 0; i < boxTras.Length; i++) {
            if (i == (int)type) {
                boxTras[i].localScale = Vector3.one;
            }
            else {
                boxTras[i].localScale = Vector3.zero;
            }
        }
    }
}
