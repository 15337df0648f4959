/*
 * Sort column header. isActive hides the inactive overlay on the matching header. A click sorts
 * the member or apply list by tagId, and repeat clicks flip the direction.
 */
using UnityEngine;

public class MyGuildManageRankTag : MonoBehaviour {
	public Transform disActiveTra;
	public int tagId;
	public bool isMember = true;

	public void isActive(int id)
	{
		if(tagId == id)
		{
			disActiveTra.localScale = Vector3.zero;
		}
		else
		{
			disActiveTra.localScale = Vector3.one;
		}
	}

	void OnClick()
	{
		if (isMember) {
			MyGuildManage.Instance.member.Rank (tagId, false);
		} else {
			MyGuildManage.Instance.apply.Rank (tagId, false);
		}
	}
}
