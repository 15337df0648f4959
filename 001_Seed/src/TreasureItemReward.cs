/*
 * Holds the icon texture, count label and name label of one reward.
 */
using UnityEngine;

public class TreasureItemReward : MonoBehaviour {

    public DynamicTexture Icon;
    public UILabel Num;
    public UILabel Name;
}
