using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rankings: type 0 lists the player's rank in each ranking (or not ranked), any other type
/// that ranking's rows with its two value columns; the player's row is marked.
/// </summary>
public class Ranking : MonoBehaviour
{
	public static Ranking instance = null;

	public UILabel value1Title;
	public UILabel value2Title;
	public GameObject copyItem;
	public int rowHeight = 50;

	private List<GameObject> rows = new List<GameObject>();

	void Awake()
	{
		instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void SetUI(Dictionary<int, RankingUIInfo.RankInfo> infos, int type, string value1, string value2)
	{
		value1Title.text = value1;
		value2Title.text = value2;
		for (int i = 0; i < rows.Count; i++)
		{
			Destroy(rows[i]);
		}
		rows.Clear();
		foreach (RankingUIInfo.RankInfo info in infos.Values)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition - new Vector3(0, rowHeight * info.uiId, 0);
			obj.transform.FindChild("Rank").GetComponent<UILabel>().text = info.isOut ? "-" : info.level.ToString();
			obj.transform.FindChild("Name").GetComponent<UILabel>().text = type == 0 ? info.typeName : info.nickName;
			obj.transform.FindChild("Value1").GetComponent<UILabel>().text = info.value1;
			obj.transform.FindChild("Value2").GetComponent<UILabel>().text = info.value2;
			obj.transform.FindChild("Mine").gameObject.SetActive(info.isMine);
			rows.Add(obj);
		}
	}
}
