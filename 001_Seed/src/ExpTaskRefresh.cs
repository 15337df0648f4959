using UnityEngine;

/// <summary>
/// Asks whether to refresh the exp tasks for diamonds.
/// </summary>
public class ExpTaskRefresh : MonoBehaviour
{
	public static ExpTaskRefresh Instance = null;

	public UILabel CoinLab;

	void Awake()
	{
		Instance = this;
	}

	public string Coin
	{
		set { CoinLab.text = value; }
	}
}
