/*
 * Drives the guild building screen. SetInfo shows the building frame, hides the skill and shop
 * frames, and fills a horizontal row of building items, creating them on first use. ShowSkill and
 * ShowShop swap the building frame for one of the other two.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGuildBuild : MonoBehaviour {

	public static MyGuildBuild Instance = null;

	public GameObject 	copyBuild;
	public UIPanelController buildCol;

	public MyGuildBuildLevelupInfo levelupInfo;

	public Transform buildFrameTra;
	public MyGuildSkill skillFrame;
	public MyGuildShop shopFrame;

	private List<MyGuildBuildItem> 		buildList = new List<MyGuildBuildItem>();

	void Awake () 
	{
		Instance = this;
	}

	public void SetInfo( List<MyGuildUIInfo.BuildInfo> list)
	{
		buildFrameTra.localScale = Vector3.one;
		skillFrame.transform.localScale = Vector3.zero;
		shopFrame.transform.localScale = Vector3.zero;
		// Items are created only while none exist; later calls reuse them, so list must hold at
		// least as many entries as the first call.
		if (buildList.Count == 0) {
			for (int i = 0; i < list.Count; i++) {
				GameObject obj = Instantiate (copyBuild) as GameObject;
				obj.transform.parent = buildCol.trans;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = new Vector3 (270 * i, 0, 0);

				MyGuildBuildItem item = obj.GetComponent<MyGuildBuildItem> ();
				buildList.Add (item);
			}
			float bottom = 0;
			// Horizontal overflow is stored as a negative value: 5 buildings take 1350 units, and
			// a clip width (clipRange.z) of 1000 gives -350. A row narrower than the clip gives a
			// positive value, which is clamped to 0.
			bottom = -( buildList.Count*270 - buildCol.GetComponent<UIPanel> ().clipRange.z );
			if (bottom > 0) {
				bottom = 0;
			}
			buildCol.bottom = bottom;
		}

		for (int i = 0; i < buildList.Count; i++)
		{
			buildList [i].SetInfo (list [i]);
		}
		
	}

	public void UpdateBuildLevelByIndex(int index, int level)
	{
		// index follows buildList order, which is the order of the list first given to SetInfo;
		// the level-up panel is hidden afterwards.
		buildList [index].levelLab.text = level + "";
		levelupInfo.SetHide ();
	}

	public void ShowSkill(List<MyGuildUIInfo.Skill> list)
	{
		skillFrame.SetInfo (list);
		buildFrameTra.localScale = Vector3.zero;
		skillFrame.transform.localScale = Vector3.one;
	}

	public void ShowShop(List<MyGuildUIInfo.ShopItemInfo> list)
	{
		shopFrame.CreatePage (0, list);
		buildFrameTra.localScale = Vector3.zero;
		shopFrame.transform.localScale = Vector3.one;
	}

}
