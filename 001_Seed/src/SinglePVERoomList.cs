/*
 * Drives a room list panel: Awake scales the panel to the screen width, addRoomItem clones the
 * roomItem template into the scroll controller, and resetRoomItem fills a room by its index in
 * rooms. addRoomItem adds the clone to rooms before calling resetRoomItem, because resetRoomItem
 * reads rooms[index]. clearRooms destroys every clone, empties the controller and resets the count
 * and the page, so the next add uses index 0 again. updateArrow recomputes the arrows and the
 * "current/total" label after every page change, and pageNext and pageFront change the page
 * without range checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class SinglePVERoomList : MonoBehaviour {
	/// <summary>
	/// Reference width that Screen.width is divided by to get the panel's fit factor.
	/// </summary>
	private const float width = 1366;
	public Transform Model;
	public UILabel title;
	public UILabel roleLevel;
	public UILabel roleName;
	public GameObject chooseEffect;
	public TeamRoomItem roomItem;
	public ScrollViewController controller;
	public Transform parent;
	//pve specific
	public GameObject leftArrow;
	public GameObject rightArrow;
	public UILabel roomNum;

	public List<TeamRoomItem> rooms = new List<TeamRoomItem>();
	private int roomCount;

	private int currentPage = 1;
	private int totalPage;
	
	public static SinglePVERoomList Instance = null;
	void Awake() {
		Instance = this;
		// Example: a 683-pixel-wide screen with CameraSize 1 gives fit 0.5; results above 1 are
		// capped, so the panel never scales up.
		float x = (float)Screen.width / width;
		float fit = x*Seed.App.game.guiMgr.CameraSize;
		if(fit>1) fit = 1;
		parent.localScale = new Vector3(fit,fit,fit);
	}
	
	public void setTitle(string text) {
		this.title.text = text;
	}
	
	public void setRoleLevel(string level) {
		this.roleLevel.text = "Lv." + level;
	}

	public void setRoleName(string name) {
		this.roleName.text = name;
	}

	public void setChooseEffectActive(bool active) {
		chooseEffect.SetActive(active);
	}

	public void addRoomItem(long roomID, string roleIcon, string roleName, int roleLevel, int combat, int currentMemberCount, int maxMemberCount, bool canAdd, bool active) {
		GameObject room = Instantiate(roomItem.gameObject) as GameObject;
		room.transform.parent = this.controller.transform;
		room.transform.localScale = Vector3.one;
		room.transform.localPosition = Vector3.zero;
		this.controller.addItem(room.transform, false, false);
		TeamRoomItem item = room.GetComponent<TeamRoomItem>();
		this.rooms.Add(item);
		// roomCount is incremented only after this call, so it is the index of the item just added
		// to rooms.
		this.resetRoomItem(roomCount, roomID, roleIcon, roleName, roleLevel, combat, currentMemberCount, maxMemberCount, canAdd,active);
		roomCount++;
	}
	
	public void clearRooms() {
		for(int i=0; i<this.rooms.Count; i++) {
			Destroy(this.rooms[i].gameObject);
			this.rooms[i] = null;
		}
		this.rooms.Clear();
		this.controller.clearItems();
		this.roomCount = 0;
		// totalPage, the arrows and the label are not refreshed here; they update on the next
		// setRoomNum or page call.
		this.currentPage = 1;
	}
	
	//pve function
	public void setRoomNum(int total) {
		this.totalPage = total;
		this.updateArrow();
	}
	public void pageNext() {
		this.currentPage++;
		this.updateArrow();
	}
	
	public void pageFront() {
		this.currentPage--;
		this.updateArrow();
	}
	
	private void updateArrow() {
		// Example: page 1 of 3 hides the left arrow, shows the right one and sets the label to
		// "1/3".
		this.leftArrow.SetActive(this.currentPage>1);
		this.rightArrow.SetActive(this.currentPage<this.totalPage);
		this.roomNum.text = this.currentPage + "/" + this.totalPage;
		this.controller.ResetClippingPosition();
	}

	public void resetRoomItem(int index, long roomID, string roleIcon, string roleName, int roleLevel, int combat, int currentMemberCount, int maxMemberCount, bool canAdd, bool active) {
		TeamRoomItem item = this.rooms[index];
		item.roomID = roomID;
		item.setRoleIcon(roleIcon);
		item.setRoleLevel(roleLevel);
		item.setRoleName(roleName);
		item.setRoleCombat(combat);
		item.setButtonAddActive(canAdd);
		item.setProgressLabel(currentMemberCount, maxMemberCount);
		// Stores the room id as text on the add button's event Tag.
		item.buttonAdd.GetComponent<NGUIButtonEvent>().Tag = roomID.ToString();
		// Passing false hides the item but leaves it in rooms, so later resetRoomItem calls can
		// still reach it by index.
		item.gameObject.SetActive(active);
	}
}
