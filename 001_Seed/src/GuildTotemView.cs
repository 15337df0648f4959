/*
 * Keeps two player report lists, ours and the opposite side's, each cloned from its own hidden
 * template row. Both update methods go through SetItems. SetItems destroys that side's earlier
 * rows, then clones one row per PlayInfo and stacks them by the shared offset. Each side keeps its
 * rows in its own list, so updating one side never touches the other.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The online guild battle report of both sides: one row per player.
/// </summary>
public class GuildTotemView : MonoBehaviour
{
	public class PlayInfo
	{
		public string name = string.Empty;
		public string rank = string.Empty;
		public string kill = string.Empty;
		public string death = string.Empty;
		public string score = string.Empty;
	}

	/// <summary>
	/// Holds one side's player list. An empty list leaves that side with no rows.
	/// </summary>
	public class TotemInfo
	{
		public List<PlayInfo> playInfos = new List<PlayInfo>();
	}

	public static GuildTotemView Instance = null;

	public GameObject copyOurItem;
	public GameObject copyOppositeItem;
	/// <summary>
	/// Shared by both sides. Row i is placed at the template position plus offset times i, so with
	/// the default offset row 3 sits 150 below the template.
	/// </summary>
	public Vector3 offset = new Vector3(0, -50, 0);

	private List<GameObject> ourItems = new List<GameObject>();
	private List<GameObject> oppositeItems = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyOurItem.transform.localScale = Vector3.zero;
		copyOppositeItem.transform.localScale = Vector3.zero;
	}

	public void UpdateOurSide(TotemInfo info)
	{
		SetItems(copyOurItem, ourItems, info);
	}

	public void UpdateOppositeSide(TotemInfo info)
	{
		SetItems(copyOppositeItem, oppositeItems, info);
	}

	/// <summary>
	/// The passed list is emptied and refilled, so it must be the list that belongs to the given
	/// template.
	/// </summary>
	private void SetItems(GameObject copy, List<GameObject> items, TotemInfo info)
	{
		for (int i = 0; i < items.Count; i++)
		{
			Destroy(items[i]);
		}
		items.Clear();
		for (int i = 0; i < info.playInfos.Count; i++)
		{
			PlayInfo play = info.playInfos[i];
			GameObject obj = Instantiate(copy) as GameObject;
			obj.transform.parent = copy.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copy.transform.localPosition + offset * i;
			// Children are looked up by name, so the template needs Name, Rank, Kill, Death and
			// Score children.
			obj.transform.FindChild("Name").GetComponent<UILabel>().text = play.name;
			obj.transform.FindChild("Rank").GetComponent<UILabel>().text = play.rank;
			obj.transform.FindChild("Kill").GetComponent<UILabel>().text = play.kill;
			obj.transform.FindChild("Death").GetComponent<UILabel>().text = play.death;
			obj.transform.FindChild("Score").GetComponent<UILabel>().text = play.score;
			items.Add(obj);
		}
	}
}
