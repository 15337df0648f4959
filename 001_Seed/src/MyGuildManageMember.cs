/*
 * Lists guild members with the guild level and member count, showing either the dissolve controls
 * or an exit button. SetInfo rebuilds every row and sorts them. Rank keeps the same sort state as
 * the applicant list but covers eight columns. UpdateOneMemberPosition and RemoveMember change one
 * row and lay the list out again. ShowExitFrame and ShowRemoveFrame toggle confirmation popups
 * that carry a message.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGuildManageMember : MonoBehaviour {
	public GameObject copyItem;
	public UIPanelController panelCol;

	public UILabel  guildLevelLab;
	public UILabel	guildNumbLab;

	public Transform exitButtonTra;
	public Transform dissolveButtonsTra;
	public Transform dissolveButtonTra;
	public Transform undissolveButtonTra;

	public Transform exitFrameTra;
	public UILabel	 exitFrameShowLab;

	public Transform removeFrameTra;
	public UILabel	 removeFrameShowLab;
	
	public MyGuildManagerPlayerInfo playerInfoFrame;

	public MyGuildManageRankTag[] tag = new MyGuildManageRankTag[8];


	private List<MyGuildManagerPlayer> playerList = new List<MyGuildManagerPlayer>();


	private int selectTagId = 0;
	private bool reverseFlag = false;

	private float spacing = 55;

	public void SetInfo(List<MyGuildUIInfo.Player> dataList, string guildLevel, string guildNumb, bool dissolveFlag)
	{
		guildLevelLab.text = guildLevel;
		guildNumbLab.text = guildNumb;
		if (dissolveFlag) {
			dissolveButtonsTra.localScale = Vector3.one;
			exitButtonTra.localScale = Vector3.zero;
		} else {
			dissolveButtonsTra.localScale = Vector3.zero;
			exitButtonTra.localScale = Vector3.one;
		}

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

		selectTagId = 0;
		reverseFlag = false;
		// This sorts by status, then by last time. Because swaps happen only on strictly greater
		// values, members with equal lastTime stay in status order. Resetting selectTagId makes
		// both calls sort instead of flipping direction.
		Rank (4, false);
		Rank (7, false);
	}
	public void SetDissolveButtonState(bool undissolve)
	{
		if (undissolve) {
			dissolveButtonTra.localScale = Vector3.one;
			undissolveButtonTra.localScale = Vector3.zero;
		} else {
			dissolveButtonTra.localScale = Vector3.zero;
			undissolveButtonTra.localScale = Vector3.one;
		}
	}

	
	public void Rank(int tagId, bool update = false)
	{
		// Changing column refreshes the header highlights, copies that column's field into
		// rankValue and sorts ascending. Choosing the current column again with update false only
		// flips reverseFlag.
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
				case 4:
					playerList[i].rankValue = playerList[i].status;
					break;
				case 5:
					playerList[i].rankValue = playerList[i].contribution;
					break;
				case 6:
					playerList[i].rankValue = playerList[i].contributions;
					break;
				case 7:
					playerList[i].rankValue = playerList[i].lastTime;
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
		// Columns 1, 2, 3, 5 and 6 show the largest first by default; columns 4, 7 and any other
		// id show the smallest first, and reverseFlag flips either. For example, contributions 50,
		// 80, 20 sort to 20, 50, 80 and display as 80, 50, 20.
		if (tagId == 1 || tagId == 2 || tagId == 3 || tagId == 5 || tagId == 6) {
			for (int i = 0, imax = playerList.Count; i < imax; i++) {
				if (reverseFlag) {
					playerList [i].gameObject.transform.localPosition = new Vector3 (0, -spacing * i, 0);
				} else {
					playerList [imax - 1 - i].gameObject.transform.localPosition = new Vector3 (0, -spacing * i, 0);
				}
			}
		} else {
			for (int i = 0, imax = playerList.Count; i < imax; i++) {
				if (!reverseFlag) {
					playerList [i].gameObject.transform.localPosition = new Vector3 (0, -spacing * i, 0);
				} else {
					playerList [imax - 1 - i].gameObject.transform.localPosition = new Vector3 (0, -spacing * i, 0);
				}
			}
		}
		// 12 rows at 55 units give 660; with a 440 clip height the limit is 220, and lists shorter
		// than the clip clamp to 0.
		panelCol.bottom = playerList.Count * spacing - panelCol.gameObject.GetComponent<UIPanel> ().clipRange.w;
		if (panelCol.bottom < 0) {
			panelCol.bottom = 0;
		}
	}

	/// <summary>
	/// Shows the exit confirmation with its message, or hides it; hiding leaves the last message in
	/// the label.
	/// </summary>
	public void ShowExitFrame(bool isShow, string showString = "")
	{
		if (isShow) {
			exitFrameTra.localScale = Vector3.one;
			exitFrameShowLab.text = showString;
		} else {
			exitFrameTra.localScale = Vector3.zero;
		}
	}

	public void ShowRemoveFrame(bool isShow, string showString = "")
	{
		if (isShow) {
			removeFrameTra.localScale = Vector3.one;
			removeFrameShowLab.text = showString;
		} else {
			removeFrameTra.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Updates the matching row's status text and value, then clears selectTagId to force a re-sort
	/// by status (tag 4) with reverseFlag kept. This switches the view to the status column
	/// whatever column was chosen before. With no matching row, nothing changes.
	/// </summary>
	public void UpdateOneMemberPosition(int roleId, int positionId, string position)
	{
		for (int i = 0; i < playerList.Count; i++)
		{
			if(playerList[i].roleId == roleId)
			{
				playerList[i].statusLab.text = position;
				playerList[i].status = positionId;

				selectTagId = 0;
				Rank (4, true);
				return;
			}
		}
	}

	/// <summary>
	/// Takes the last row with this roleId, destroys it and lays out the rest under the current
	/// column without re-sorting or flipping direction.
	/// </summary>
	public void RemoveMember(int roleId)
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

		Rank (selectTagId, true);
	}

}
