/*
 * Guild management root: a singleton that lets rank headers and player rows reach the member and
 * apply lists, switches tabs through tags and toggles an optional red tip.
 */
using UnityEngine;

public class MyGuildManage : MonoBehaviour {
	public MyGuildManageMember 		member;
	public MyGuildManageApply		apply;

	public GameObject 				redTips;

	public static MyGuildManage Instance = null;

	public MyGuildManageTag[]		tags = new MyGuildManageTag[2];

	void Awake () 
	{
		Instance = this;
	}

	public void SelectTag(int id)
	{
		for (int i = 0; i < tags.Length; i++)
		{
			tags [i].IsActive (id);
		}
	}

	public void showRedTips (bool active)
	{
		if( redTips != null )
		{
			redTips.SetActive( active );
		}
	}
}
