/*
 * Fills one leaderboard row from a RankInfo. Ranks 1 to 3 get their own background and index
 * visual. Every other rank uses slot 0, with the number written as text.
 */
using UnityEngine;

public class TournamentRankItem : MonoBehaviour
{
    public Transform[] bgTras;
    public UILabel indexLab;
    public Transform[] indexTras;
    public UILabel nameLab;
    public UILabel integralLab;
    public UILabel winrateLab;

    public bool isSelf = false;

    public void SetInfo(TournamentUIInfo.RankInfo info) {

        int idx = info.rankIndex;
        // For example, rank 2 shows bgTras[2] and indexTras[2], while rank 7 or rank 0 falls to
        // slot 0.
        if (idx > 3 || idx < 1) {
            idx = 0;
        }

        // For the player's own row, the background scales are left as they are.
        if (isSelf) {
            
        }
        else {
            for (int i = 0; i < bgTras.Length; i++) {
                if (i == idx) {
                    bgTras[i].localScale = Vector3.one;
                }
                else {
                    bgTras[i].localScale = Vector3.zero;
                }
            }
        }
        

        for (int i = 0; i < indexTras.Length; i++) {
            if (i == idx) {
                indexTras[i].localScale = Vector3.one;
            }
            else {
                indexTras[i].localScale = Vector3.zero;
            }
        }
        // The label is written only for slot 0. For ranks 1 to 3 it keeps whatever text it had. A
        // rank of zero or less shows "--".
        if (idx == 0) {

            if (info.rankIndex > 0) {
                indexLab.text = info.rankIndex.ToString();
            }
            else {
                indexLab.text = "--";
            }
        }
        
        nameLab.text = info.name;
        integralLab.text = info.integral.ToString();
        winrateLab.text = info.winrate;
    }
}
