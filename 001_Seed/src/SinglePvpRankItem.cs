using UnityEngine;

/// <summary>
/// A row of a league's ranking.
/// </summary>
public class SinglePvpRankItem : MonoBehaviour
{
	public UILabel RankLab;
	public UILabel NameLab;
	public UILabel LevelLab;

	public string Name
	{
		set { NameLab.text = value; }
	}

	public string Level
	{
		set { LevelLab.text = value; }
	}

	public void SetRank(int rank)
	{
		RankLab.text = rank.ToString();
	}
}
