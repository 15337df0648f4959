using UnityEngine;

/// <summary>
/// An item of the stamina tips: a BossBattleItem with its item id and use button.
/// </summary>
public class StaminaTipsItem : BossBattleItem
{
	public int itemId;
	public NGUIButtonEvent evt;
}
