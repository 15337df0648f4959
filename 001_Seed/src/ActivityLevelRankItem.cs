/*
 * Displays one ranking row and forwards drags on the row to the shared ActivityLevelRank scroll
 * controller.
 */
using UnityEngine;

public class ActivityLevelRankItem : MonoBehaviour {

	public UISprite rankBg;
	public UILabel playerRank;
	public UILabel playerName;
	public UILabel playerLevel;

	public void setRank(int rank, string ranking = "")
	{
		// Ranks 1 to 3 show a sprite named from the rank (rank 2 gives "ranking_02") instead of
		// text. Ranks above 50 show the caller's ranking string. Zero, negatives and 4 to 50 show
		// the number.
		if (rank <= 3 && rank > 0)
		{
			rankBg.gameObject.SetActive(true);
			playerRank.gameObject.SetActive(false);
			rankBg.spriteName = "ranking_0" + rank;
		}
		else if (rank > 50)
		{
			rankBg.gameObject.SetActive(false);
			playerRank.gameObject.SetActive(true);
			playerRank.text = ranking;
		}
		else
		{
			rankBg.gameObject.SetActive(false);
			playerRank.gameObject.SetActive(true);
			playerRank.text = rank.ToString();
		}
	}
	public void setName(string name)
	{
		playerName.text = name;
	}
	public void setLevel(int level)
	{
		playerLevel.text = level.ToString();
	}

	void OnDrag(Vector2 delta)
	{
		// Skipped when no ActivityLevelRank has run Awake yet.
		if (ActivityLevelRank.Instance != null)
		{
			ActivityLevelRank.Instance.controller.OnDrag(delta);
		}
	}
}
