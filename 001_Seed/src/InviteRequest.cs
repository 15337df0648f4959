/*
 * Clones each request row from a hidden template and stacks it by offset, using the number of
 * stored requests as the row index. Each row is stored by role id. SelectRequest turns on the
 * Select child of the matching row and turns it off on every other row. ClearRequests destroys all
 * rows, so the next AddRequest starts again at the template position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The invitations received; a row's tag is the inviting role, and the chosen row is marked.
/// </summary>
public class InviteRequest : MonoBehaviour
{
	public static InviteRequest Instance = null;

	public GameObject copyItem;
	public Vector3 offset = new Vector3(0, -100, 0);

	private Dictionary<long, GameObject> requests = new Dictionary<long, GameObject>();

	void Awake()
	{
		Instance = this;
		copyItem.transform.localScale = Vector3.zero;
	}

	public void AddRequest(long roleId, string level, string labelUp, string icon, string name, string battle, string labelDown, bool select)
	{
		GameObject obj = Instantiate(copyItem) as GameObject;
		obj.transform.parent = copyItem.transform.parent;
		obj.transform.localScale = Vector3.one;
		// The row is placed before it is stored, so the first row sits at the template position
		// and the second sits 100 below.
		obj.transform.localPosition = copyItem.transform.localPosition + offset * requests.Count;
		obj.GetComponentInChildren<NGUIButtonEvent>().Tag = roleId.ToString();
		obj.transform.FindChild("Level").GetComponent<UILabel>().text = level;
		obj.transform.FindChild("Up").GetComponent<UILabel>().text = labelUp;
		obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = icon;
		obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
		obj.transform.FindChild("Battle").GetComponent<UILabel>().text = battle;
		obj.transform.FindChild("Down").GetComponent<UILabel>().text = labelDown;
		// A repeated role id replaces the stored row, so the count does not grow and the next row
		// reuses the same position.
		requests[roleId] = obj;
		if (select)
		{
			SelectRequest(roleId);
		}
	}

	public void ClearRequests()
	{
		foreach (GameObject obj in requests.Values)
		{
			Destroy(obj);
		}
		requests.Clear();
	}

	public void SelectRequest(long roleId)
	{
		foreach (KeyValuePair<long, GameObject> request in requests)
		{
			// An id that is not in the dictionary turns every mark off.
			request.Value.transform.FindChild("Select").gameObject.SetActive(request.Key == roleId);
		}
	}
}
