/*
 * Holds the name label, count label and sprite icon of one reward.
 */
using UnityEngine;

public class TreasureNormalReward : MonoBehaviour {
    public UILabel Name;
    public UILabel Num;
    public UISprite Icon;
}
