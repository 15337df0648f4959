/*
 * Drives a reward panel with up to several role rows and three reward choices. A static Instance
 * is set in Awake so other code can reach the panel. Role rows are filled by index, and the
 * display data for the three rewards is passed straight through to the rewards component.
 * setRewardID stores three IDs and preselects the middle one. selectItem then moves a shared
 * marker onto the chosen button and writes that reward's ID, as a string, into getReward's Tag.
 * setRewardID must run first, or selectItem writes the default 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class CounterpartThroughReward : MonoBehaviour {
	public List<CounterpartRoleItem>  roles = new List<CounterpartRoleItem>();
	
	public CounterpartReward  rewards;
	
	public GameObject  selectObj;
	
	public NGUIButtonEvent  leftReward;
	public NGUIButtonEvent  middleReward;
	public NGUIButtonEvent  rightReward;
	
	public NGUIButtonEvent  getReward;

	/// <summary>
	/// Holds whichever instance ran Awake last; a second panel would replace the first.
	/// </summary>
	public static CounterpartThroughReward Instance = null;
	
    void Awake()
    {
        Instance = this;
    }
	
	/// <summary>
	/// index must be within the count of roles, or the list indexer throws. The row is activated
	/// only after all its fields are set.
	/// </summary>
	public void addRole(int index, int roleID, string name, string icon, string damage, bool canAdd)
	{
		this.roles[index].setFriendID(roleID);
		this.roles[index].setRoleName(name);
		this.roles[index].setRoleIcon(icon);
		this.roles[index].setCombatNum(damage);
		this.roles[index].setButtonAddFriendActive(canAdd);
		this.roles[index].gameObject.SetActive(true);
	}
	
	public void setRewardInfo(string leftIcon, string leftNum, string leftName, bool leftChip, string leftbg, string leftRare, bool leftEquip, 
								string middleIcon, string middleNum, string middleName, bool middleChip, string middleBg, string middleRare, bool middleEquip, 
								string rightIcon, string rightNum, string rightName, bool rightChip, string rightBg, string rightRare, bool rightEquip)
	{
		rewards.setRewardInfo(leftIcon, leftNum, leftName, leftChip, leftbg, leftRare, leftEquip, 
								middleIcon, middleNum, middleName, middleChip, middleBg, middleRare, middleEquip, 
								rightIcon, rightNum, rightName, rightChip, rightBg, rightRare, rightEquip);
	}
	
	private int LeftID;
	private int MiddleID;
	private int RightID;
	
	/// <summary>
	/// The Tag defaults to the middle reward, so claiming without choosing takes the middle ID. For
	/// example, setRewardID(5, 7, 9) leaves Tag "7".
	/// </summary>
	public void setRewardID(int leftID, int middleID, int rightID)
	{
		LeftID = leftID;
		MiddleID = middleID;
		RightID = rightID;
		
		this.getReward.Tag = this.MiddleID.ToString();
	}
	
	/// <summary>
	/// An unknown tag clears the Tag to empty but leaves selectObj where it was, still visible.
	/// </summary>
	public void selectItem(string tag)
	{
		switch(tag)
		{
		case "left":
			this.showSelectEffect(this.leftReward.gameObject);
			this.getReward.Tag = this.LeftID.ToString();
			break;
			
		case "middle":
			this.showSelectEffect(this.middleReward.gameObject);
			this.getReward.Tag = this.MiddleID.ToString();
			break;
			
		case "right":
			this.showSelectEffect(this.rightReward.gameObject);
			this.getReward.Tag = this.RightID.ToString();
			break;
			
		default:
			this.getReward.Tag = string.Empty;
			break;
		}
	}
	
	/// <summary>
	/// The single marker is reparented under the chosen button and zeroed to its local origin, so
	/// only one reward ever shows as selected.
	/// </summary>
	private void showSelectEffect(GameObject obj)
	{
		this.selectObj.transform.parent = obj.transform;
		this.selectObj.transform.localPosition = Vector3.zero;
		this.selectObj.SetActive(true);
	}
}
