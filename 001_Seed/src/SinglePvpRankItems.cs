using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ranking rows of a league.
/// </summary>
public class SinglePvpRankItems : MonoBehaviour
{
	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -60, 0);

	private List<SinglePvpRankItem> itemList = new List<SinglePvpRankItem>();

	/// <summary>
	/// Rebuilds the rows; row i sits offset * i from the template.
	/// </summary>
	public void CreateItems(int count)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			Destroy(itemList[i].gameObject);
		}
		itemList.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = copyItem.transform.localPosition + offset * i;
			itemList.Add(obj.GetComponent<SinglePvpRankItem>());
		}
		copyItem.transform.localScale = Vector3.zero;
	}

	public SinglePvpRankItem GetSinglePvpRankItem(int index)
	{
		return itemList[index];
	}

	public int GetItemCount()
	{
		return itemList.Count;
	}
}
