/*
 * One row of a damage ranking, whose labels are set through write-only properties and SetRank.
 */
using UnityEngine;

/// <summary>
/// A damage ranking row.
/// </summary>
public class ExceedLimitRankItem : MonoBehaviour
{
	public UILabel RankLab;
	public UILabel NameLab;
	public UILabel HurtLab;

	public string Name
	{
		set { NameLab.text = value; }
	}

	public string Hurt
	{
		set { HurtLab.text = value; }
	}

	public void SetRank(int rank)
	{
		RankLab.text = rank.ToString();
	}
}
