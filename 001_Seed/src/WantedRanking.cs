using UnityEngine;

/// <summary>
/// A new best rank in the wanted list: the old and the new rank, the gain and the money won.
/// </summary>
public class WantedRanking : MonoBehaviour
{
	public static WantedRanking Instance = null;

	public UILabel label1;
	public UILabel label2;
	public UILabel uplabel;
	public ActivityInfoItem item1;

	void Awake()
	{
		Instance = this;
	}
}
