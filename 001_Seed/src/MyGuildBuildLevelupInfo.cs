/*
 * Level-up panel for one building, with two SetInfo forms: one shows a text bonus, the other a row
 * of unlocked reward items. Each form shows the panel, picks which section is visible and tags the
 * level-up button with the building id. SetHide scales the whole panel to zero.
 */
using UnityEngine;
using System.Collections.Generic;
public class MyGuildBuildLevelupInfo : MonoBehaviour {

	public UILabel 	 nameLab;
	public Transform addValueTra;
	public UILabel  addValueLab;
	public Transform unlockThingTra;
	public GameObject	copyItem;
	public UILabel  useLab;
	public UILabel  needLevelLab;
	public NGUIButtonEvent levelupButton;

	private List<GameObject> 		objList = new List<GameObject>();

	public void SetInfo(string name, string addValue,string useRes, string needLevel, int buildId)
	{
		transform.localScale = Vector3.one;
		nameLab.text = name;
		useLab.text = useRes;
		needLevelLab.text = needLevel;
		addValueTra.localScale = Vector3.one;
		unlockThingTra.localScale = Vector3.zero;
		addValueLab.text = addValue;
		levelupButton.Tag = buildId+"";
	}


	public void SetInfo(string name, List<MyGuildUIInfo.RewardInfo> list,string useRes, string needLevel, int buildId)
	{
		transform.localScale = Vector3.one;
		nameLab.text = name;
		useLab.text = useRes;
		needLevelLab.text = needLevel;
		addValueTra.localScale = Vector3.zero;
		unlockThingTra.localScale = Vector3.one;

		// Earlier clones are destroyed first so repeated calls do not stack rows; the text form
		// leaves them in place, hidden along with unlockThingTra.
		for (int i = 0; i < objList.Count; i++)
		{
			Destroy(objList[i]);
		}
		objList.Clear ();

		for(int i = 0; i < list.Count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(i*100, 0 , 0);
			objList.Add(obj);
			MyGuildRewardItem item = obj.GetComponent<MyGuildRewardItem> ();
			item.SetInfo (list [i]);
		}
		levelupButton.Tag = buildId+"";
	}

	public void SetHide()
	{
		transform.localScale = Vector3.zero;
	}
}
