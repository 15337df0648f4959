using UnityEngine;

/// <summary>
/// A reward of a VIP pack: a BossBattleItem with its count.
/// </summary>
public class VipItem : BossBattleItem
{
	public UILabel count;
}
