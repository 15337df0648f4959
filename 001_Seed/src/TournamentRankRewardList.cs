/*
 * Builds the rank-reward list by cloning copyItem once per entry under the panel. Clones are
 * stacked 55 units apart going down, and the panel's bottom is set from the total height.
 */
using UnityEngine;
using System.Collections.Generic;

public class TournamentRankRewardList : MonoBehaviour {
    public static TournamentRankRewardList Instance;
    public UIPanelController panelCol;
    public GameObject copyItem;

    void Awake() {
        Instance = this;
    }

    public void SetInfo(List<TournamentUIInfo.RewardRankItem> list) {
        for (int i = 0; i < list.Count; i++) {
            GameObject obj = GameObject.Instantiate(copyItem) as GameObject;
            obj.transform.parent = panelCol.trans;
            obj.transform.localScale = Vector3.one;
            // Example: the entry at i = 2 sits at y = -110, and four entries give a total length
            // of 220.
            obj.transform.localPosition = new Vector3(0, -55 * i, 0);

            TournamentRankRewardListItem rItem = obj.GetComponent<TournamentRankRewardListItem>();
            rItem.SetInfo(list[i]);
        }
        panelCol.SetBottomByObjsTotalLength(list.Count * 55);
    }
	
}
