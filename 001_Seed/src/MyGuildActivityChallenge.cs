/*
 * Shows the instruction text and clones copyItem once per reward under the template's parent, 100
 * units apart horizontally, filling each clone through MyGuildRewardItem.SetInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGuildActivityChallenge : MonoBehaviour {
	public UILabel 	instructionsLab;
	public GameObject	copyItem;


	public void SetInfo(string instructions, List<MyGuildUIInfo.RewardInfo> list)
	{
		instructionsLab.text = instructions;
		for(int i = 0; i < list.Count; i++)
		{
			GameObject obj = Instantiate(copyItem) as GameObject;
			obj.transform.parent = copyItem.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(i*100, 0 , 0);
			MyGuildRewardItem item = obj.GetComponent<MyGuildRewardItem> ();
			item.SetInfo (list [i]);
		}
	}

}
