/*
 * Lists guild applicants. SetInfo replaces every row with fresh clones and sorts them by level.
 * Rank sorts by a chosen column and lays rows out top to bottom, flipping direction when the same
 * column is chosen again. RemoveApply destroys one row and lays out the rest again. selectTagId
 * and reverseFlag carry the sort state between calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGuildManageApply : MonoBehaviour {
	public GameObject copyItem;
	public UIPanelController panelCol;
	public MyGuildManageRankTag[] tag = new MyGuildManageRankTag[3];
	
	private List<MyGuildManagerPlayer> playerList = new List<MyGuildManagerPlayer>();

	private int selectTagId = 0;
	private bool reverseFlag = false;

	private float spacing = 55;

	public void SetInfo(List<MyGuildUIInfo.Player> dataList)
	{
		for (int i = 0; i < playerList.Count; i++) {
			Destroy( playerList[i].gameObject );
		}
		playerList.Clear ();

		for (int i = 0; i < dataList.Count; i++)
		{
			GameObject obj = Instantiate(copyItem)as GameObject;
			obj.transform.parent = panelCol.trans;
			obj.transform.localScale = Vector3.one;
			MyGuildManagerPlayer player = obj.GetComponent<MyGuildManagerPlayer>() ;
			player.SetInfo(dataList[i]);
			playerList.Add( player );
		}

		// Resetting selectTagId to 0 makes the following Rank(1) see a new column and sort, rather
		// than flip direction.
		selectTagId = 0;
		reverseFlag = false;
		Rank (1, false);
	}
	

	public void Rank(int tagId, bool update = false)
	{
		// A new column copies that field into rankValue and bubble-sorts ascending; the strict
		// comparison keeps equal values in their earlier order. Tag 0 sorts on whatever rankValue
		// already holds.
		if (selectTagId != tagId) {
			selectTagId = tagId;
			for (int i = 0; i < tag.Length; i++)
			{
				tag [i].isActive (tagId);
			}
			for (int i = 0; i < playerList.Count; i++)
			{
				switch(tagId)
				{
				case 0:
					break;
				case 1:
					playerList[i].rankValue = playerList[i].level;
					break;
				case 2:
					playerList[i].rankValue = playerList[i].career;
					break;
				case 3:
					playerList[i].rankValue = playerList[i].fight;
					break;
				}
			}
			for (int i = 0; i < playerList.Count; i++)
			{
				for (int j = 0; j < playerList.Count - 1 - i; j++)
				{
					if (playerList[j].rankValue > playerList[j+1].rankValue)
					{
						MyGuildManagerPlayer temp = new MyGuildManagerPlayer();
						temp = playerList[j];
						playerList[j] = playerList[j+1];
						playerList[j+1] = temp;
					}
				}
			}
		}
		else if (!update) {
			reverseFlag = !reverseFlag;
		}
		// With reverseFlag false the last, largest row goes to the top, so levels 10, 20, 30 show
		// as 30, 20, 10; true shows the smallest first. Tag 0 leaves positions as they are.
		if (tagId == 1 || tagId == 2 || tagId == 3) {
			for (int i = 0, imax = playerList.Count; i < imax; i++) {
				if (reverseFlag) {
					playerList [i].gameObject.transform.localPosition = new Vector3 (0, -spacing * i, 0);
				} else {
					playerList [imax - 1 - i].gameObject.transform.localPosition = new Vector3 (0, -spacing * i, 0);
				}
			}
		} 
		panelCol.bottom = playerList.Count * spacing - panelCol.gameObject.GetComponent<UIPanel> ().clipRange.w;
		if (panelCol.bottom < 0) {
			panelCol.bottom = 0;
		}
	}

	public void RemoveApply(int roleId)
	{
		int index = -1;
		for (int i = 0; i < playerList.Count; i++) {
			if(playerList[i].roleId == roleId)
			{
				index = i;
			}
		}
		Destroy (playerList [index].gameObject);
		playerList.RemoveAt (index);

		// update true keeps the current order and direction and only closes the gap left by the
		// removed row.
		Rank (selectTagId, true);
	}
}
