/*
 * Fills a lottery score board from one ExchangeRank object. UpdateView writes the player's own
 * spirit, deadline, rank, score and resource icon, then destroys the old ranking rows and clones
 * new ones from a hidden template. The rows follow the order of rankItems, each offset further
 * down from the template.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The score board of a lottery activity: the ranking with the bonus of each rank, and the
/// player's own rank, score and spirit.
/// </summary>
public class ExchangeView : MonoBehaviour
{
	public class ExchangeRank
	{
		/// <summary>
		/// The order of this list is the display order; the rank shown on a row comes from its own
		/// rank field, not from its position.
		/// </summary>
		public List<ExchangeRankItem> rankItems = new List<ExchangeRankItem>();
		public int spirit;
		public string deadline = string.Empty;
		public int myRank;		//0: not on the board
		public int myScore;
		public string resourceIcon = string.Empty;
	}

	public class ExchangeRankItem
	{
		public string name = string.Empty;
		public int rank;
		public string score = string.Empty;
		public string bonus = string.Empty;
		public string resourceIcon = string.Empty;
	}

	public static ExchangeView Instance = null;

	public UILabel lblBoard;
	public UILabel lblSpirit;
	public UILabel lblDeadline;
	public UILabel lblMyRank;
	public UILabel lblMyScore;
	public DynamicTexture resourceIcon;
	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -50, 0);

	private List<GameObject> items = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void UpdateView(ExchangeRank info)
	{
		lblSpirit.text = info.spirit.ToString();
		lblDeadline.text = info.deadline;
		// A rank of 0 or below shows "-" instead of a number.
		lblMyRank.text = info.myRank > 0 ? info.myRank.ToString() : "-";
		lblMyScore.text = info.myScore.ToString();
		resourceIcon.SetTexture(info.resourceIcon);
		// Old rows are destroyed and the list is emptied before new ones are made, so repeated
		// calls never stack rows.
		for (int i = 0; i < items.Count; i++)
		{
			Destroy(items[i]);
		}
		items.Clear();
		for (int i = 0; i < info.rankItems.Count; i++)
		{
			ExchangeRankItem item = info.rankItems[i];
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			// With the default offset, row 2 sits 100 below the template.
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			obj.transform.FindChild("Rank").GetComponent<UILabel>().text = item.rank.ToString();
			obj.transform.FindChild("Name").GetComponent<UILabel>().text = item.name;
			obj.transform.FindChild("Score").GetComponent<UILabel>().text = item.score;
			obj.transform.FindChild("Bonus").GetComponent<UILabel>().text = item.bonus;
			obj.GetComponentInChildren<DynamicTexture>().SetTexture(item.resourceIcon);
			items.Add(obj);
		}
	}
}
