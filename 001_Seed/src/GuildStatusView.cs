/*
 * Rebuilds the member list from scratch on every UpdateView call. The old rows are destroyed, then
 * one row per StatusInfo is cloned from the hidden template and stacked by offset, so the list
 * order is the display order. Child labels are found by name, so the template must have Mine,
 * Name, Level, Score, Progress and Defense children.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The members of the own guild in the guild battle, the player first.
/// </summary>
public class GuildStatusView : MonoBehaviour
{
	public class StatusInfo
	{
		/// <summary>
		/// Turns on the row's Mine child.
		/// </summary>
		public bool isMine;
		public string name = string.Empty;
		public string level = string.Empty;
		public string score = string.Empty;
		public string progress = string.Empty;		//"attacks/limit"
		public string defenseTime = string.Empty;
	}

	public static GuildStatusView Instance = null;

	public GameObject copyItem;
	/// <summary>
	/// Row i sits at the template position plus i times offset. For example, row 2 sits 100 below
	/// the template.
	/// </summary>
	public Vector3 offset = new Vector3(0, -50, 0);

	private List<GameObject> items = new List<GameObject>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void UpdateView(List<StatusInfo> infos)
	{
		for (int i = 0; i < items.Count; i++)
		{
			// Unity's Destroy takes effect at the end of the frame, so the old rows and the new
			// rows exist together briefly.
			Destroy(items[i]);
		}
		items.Clear();
		for (int i = 0; i < infos.Count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			obj.transform.FindChild("Mine").gameObject.SetActive(infos[i].isMine);
			obj.transform.FindChild("Name").GetComponent<UILabel>().text = infos[i].name;
			obj.transform.FindChild("Level").GetComponent<UILabel>().text = infos[i].level;
			obj.transform.FindChild("Score").GetComponent<UILabel>().text = infos[i].score;
			obj.transform.FindChild("Progress").GetComponent<UILabel>().text = infos[i].progress;
			obj.transform.FindChild("Defense").GetComponent<UILabel>().text = infos[i].defenseTime;
			items.Add(obj);
		}
	}
}
