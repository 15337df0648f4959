/*
 * Panel holding up to five ActivityInfoItem slots and a description, published through static
 * instance set in Awake.
 */
using UnityEngine;

public class ActivityIntroduction : MonoBehaviour {
    public ActivityInfoItem[] ActivityInfoItemGroup = new ActivityInfoItem[5];
    public UILabel desc;
    public UIPanelController uiPanelController;
	public static ActivityIntroduction instance;
	void Awake(){
		instance = this;
	}
	public void SetPanelController(float bottom){
		uiPanelController.SetBottom(bottom);
	}

	/// <summary>
	/// Indexes at or past the array length return null. A negative index still throws
	/// IndexOutOfRangeException.
	/// </summary>
	public ActivityInfoItem GetItemByIndex(int index){
		if(index < ActivityInfoItemGroup.Length)
			return ActivityInfoItemGroup[index];
		else return null;

	}
	public void ResetItems()
	{
		for (int i = 0; i < ActivityInfoItemGroup.Length; i++)
		{
			ActivityInfoItem itemObj = ActivityInfoItemGroup[i];
			itemObj.gameObject.SetActive(false);
		}
	}
}
