/*
 * Update runs one hit per turn, reading fightInfos in order with index as the cursor and looking
 * up both pets among its children. A turn starts only while isFighting is true and attackOver is
 * true. When the cursor passes the end of the list, fighting stops and the frame is asked to show
 * the winner.
 */
using UnityEngine;
using Seed;

/// <summary>
/// Replays the hits HomelandFightFrame collected, one at a time: the next attack starts once the
/// attacking HomelandFightItem sets attackOver.
/// </summary>
public class HomelandFight : MonoBehaviour
{
	public static HomelandFight Instance = null;

	public bool attackOver = true;

	private bool isFighting = false;
	private int index = 0;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Passing false stops the turns. In both cases the cursor goes back to the first hit and the
	/// wait flag is released.
	/// </summary>
	public void startFight(bool start)
	{
		isFighting = start;
		attackOver = true;
		index = 0;
	}

	void Update()
	{
		if (!isFighting || !attackOver)
		{
			return;
		}
		if (index >= HomelandFightFrame.Instance.fightInfos.Count)
		{
			isFighting = false;
			HomelandFightFrame.Instance.ShowWinner();
			return;
		}
		HomelandFightFrame.FightInfo info = HomelandFightFrame.Instance.fightInfos[index++];
		HomelandFightItem attacker = GetItem(info.isSelf, info.attackId);
		attacker.setEnemyFightItem(GetItem(!info.isSelf, info.defenseId));
		// Cleared before startAttack, so the attacker can set it back to true during or after that
		// call.
		attackOver = false;
		attacker.startAttack(info.hurt, info.isDodge, info.isCritical);
	}

	/// <summary>
	/// Inactive children are searched too. Returns null when no pet with that side and item id is
	/// found.
	/// </summary>
	private HomelandFightItem GetItem(bool isMine, int petId)
	{
		foreach (HomelandFightItem item in GetComponentsInChildren<HomelandFightItem>(true))
		{
			if (item.isMyPet == isMine && item.petItem.ItemID == petId)
			{
				return item;
			}
		}
		return null;
	}
}
