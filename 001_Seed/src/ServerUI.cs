/*
 * Builds the server-selection screen. Awake widens the title backgrounds and the horizontal item
 * spacing on wide screens. Tag buttons and three groups of server entries (commonly used,
 * recommended, ordinary) are cloned from template objects and placed according to how many each
 * list already holds. SelectTag shows either the my-server container or the ordinary one and
 * highlights one tag. SelectItem highlights one entry across all three lists and copies its button
 * tag onto the enter-game button, and InitSelectItem picks a default entry by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ServerUI : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; ServerUIItem.OnClick reaches the screen through it.
	/// </summary>
	public static ServerUI Instance = null;

	public GameObject copyServerItem;

	public GameObject copyServerTag;

	public UIPanelController uipanelController;

	public Transform tagTra;

	public Transform commonlyTra;

	public Transform recommendTra;

	public Transform myServerTra;

	public Transform ordinaryServerItemTra;

	public Transform ordinaryServerTra;

	public Vector2 ordinaryItemSize;

	public Vector2 recommendItemSize;

	public UnityEngine.Vector2 itemSpac;

	public ServerTag myServerTag;

	public NGUIButtonEvent enterGameButton;

	public UIRoot root;

	public UISprite[] titleBg = new UISprite[2];

	/// <summary>
	/// Reference view width; only the excess beyond it widens the layout.
	/// </summary>
	private float originWight = 960f;

	/// <summary>
	/// Awake adds myServerTag first, so index 0 is the my-server tag and cloned tags follow it.
	/// </summary>
	private List<ServerTag> tagLis = new List<ServerTag>();

	private List<ServerUIItem> csList = new List<ServerUIItem>();

	private List<ServerUIItem> rsList = new List<ServerUIItem>();

	private List<ServerUIItem> osList = new List<ServerUIItem>();

	#region UNITY_FUNCTION
	private void Awake()
	{
		Instance = this;
		// Converts screen width into UI units at the root's active height, then scales by camera
		// size; e.g. 1280x720 with activeHeight 640 and CameraSize 1 gives about 1137.8.
		var viewWidth = Screen.width * (root.activeHeight / (float)Screen.height);
		viewWidth *= Seed.App.game.guiMgr.CameraSize;

		if (viewWidth > originWight)
		{
			// Three quarters of the excess goes to each title background; with 1137.8 the excess
			// is 177.8, so each widens by 133, and item spacing grows by a third of that, about
			// 44.4.
			var modifyWidth = (int)((viewWidth - originWight) * 0.75f);

			for (int i = 0; i < titleBg.Length; i++)
			{
				titleBg[i].width += modifyWidth;
			}

			itemSpac.x += (viewWidth - originWight) * 0.75f / 3;
		}

		tagLis.Add(myServerTag);
		// Read as the column count of the recommended grid, so that grid holds four entries per
		// row.
		recommendItemSize.y = 4f;
	}
	#endregion

	#region  PUBLIC_FUNCTION
	public void AddTag(string tagName, string tagid, bool isSelect)
	{
		GameObject item = UnityEngine.Object.Instantiate(copyServerTag) as GameObject;
		item.transform.parent = tagTra;
		item.transform.localScale = Vector3.one;
		// Stacks tags downward 80 units apart; because myServerTag already fills slot 0, the first
		// cloned tag lands at -80.
		item.transform.localPosition = Vector3.zero - new Vector3(0, 80 * tagLis.Count, 0);
		ServerTag lis = item.GetComponent<ServerTag>();
		lis.SetUI(tagName, tagid, isSelect);
		tagLis.Add(lis);
		// Past seven tags, the scroll panel's bottom extends by one tag height for each added tag.
		if (tagLis.Count > 7)
		{
			uipanelController.bottom += 80;
		}
	}

	public void SelectTag(ServerTag tag)
	{
		// Containers are shown or hidden by setting their scale to 1 or 0 rather than by
		// deactivating them.
		if (tag.isMyServer)
		{
			myServerTra.localScale = Vector3.one;
			ordinaryServerTra.localScale = Vector3.zero;
		}
		else
		{
			myServerTra.localScale = Vector3.zero;
			ordinaryServerTra.localScale = Vector3.one;
		}

		for (int i = 0; i < tagLis.Count; i++)
		{
			if (tag == tagLis[i])
			{
				tagLis[i].BeSelect(true);
			}
			else
			{
				tagLis[i].BeSelect(false);
			}
		}
	}

	/// <summary>
	/// tagId is a list index, not the id given to AddTag, and must be below the tag count.
	/// </summary>
	public void SelectTag(int tagId)
	{
		SelectTag(tagLis[tagId]);
	}

	public void AddCommonlyServer(string name, string stateName, string note, string tag, bool isSlt)
	{
		GameObject obj1 = UnityEngine.Object.Instantiate(copyServerItem) as GameObject;
		obj1.transform.parent = commonlyTra;
		obj1.transform.localScale = Vector3.one;
		// Commonly used servers sit in a single row, spaced itemSpac.x apart.
		obj1.transform.localPosition = Vector3.zero + new Vector3(itemSpac.x * csList.Count, 0, 0);
		ServerUIItem obj2 = obj1.GetComponent<ServerUIItem>();
		obj2.SetUI(name, stateName, note, tag, isSlt);
		csList.Add(obj2);
	}

	public void AddRecommendServer(string name, string stateName, string note, string tag, bool isSlt)
	{
		GameObject obj1 = UnityEngine.Object.Instantiate(copyServerItem) as GameObject;
		obj1.transform.parent = recommendTra;
		obj1.transform.localScale = Vector3.one;
		// Grid of recommendItemSize.y columns: the fifth entry (count 4) goes to column 4%4=0, row
		// 1, at (0, itemSpac.y).
		obj1.transform.localPosition = Vector3.zero + new Vector3(itemSpac.x * (rsList.Count % recommendItemSize.y), itemSpac.y * (int)(rsList.Count / recommendItemSize.y), 0);
		ServerUIItem obj2 = obj1.GetComponent<ServerUIItem>();
		obj2.SetUI(name, stateName, note, tag, isSlt);
		rsList.Add(obj2);
	}

	public void AddOrdinaryServer(string name, string stateName, string note, string tag, bool isSlt)
	{
		GameObject obj1 = UnityEngine.Object.Instantiate(copyServerItem) as GameObject;
		obj1.transform.parent = ordinaryServerItemTra;
		obj1.transform.localScale = Vector3.one;
		// Same grid as the recommended list, with ordinaryItemSize.y as the column count.
		obj1.transform.localPosition = Vector3.zero + new Vector3(itemSpac.x * (osList.Count % ordinaryItemSize.y), itemSpac.y * (int)(osList.Count / ordinaryItemSize.y), 0);
		ServerUIItem obj2 = obj1.GetComponent<ServerUIItem>();
		obj2.SetUI(name, stateName, note, tag, isSlt);
		osList.Add(obj2);
	}

	/// <summary>
	/// Only the ordinary list is rebuilt; commonly used and recommended entries stay.
	/// </summary>
	public void ClearOrdinaryServer()
	{
		for (int i = 0; i < osList.Count; i++)
		{
			Destroy(osList[i].gameObject);
		}

		osList.Clear();
	}

	/// <summary>
	/// The entry passed in is highlighted and every other entry in the three lists is cleared, so
	/// at most one stays selected.
	/// </summary>
	public void SelectItem(ServerUIItem item)
	{
		for (int i = 0; i < csList.Count; i++)
		{
			if (item == csList[i])
			{
				csList[i].BeSelect(true);
			}
			else
			{
				csList[i].BeSelect(false);
			}
		}
		for (int i = 0; i < rsList.Count; i++)
		{
			if (item == rsList[i])
			{
				rsList[i].BeSelect(true);
			}
			else
			{
				rsList[i].BeSelect(false);
			}
		}
		for (int i = 0; i < osList.Count; i++)
		{
			if (item == osList[i])
			{
				osList[i].BeSelect(true);
			}
			else
			{
				osList[i].BeSelect(false);
			}
		}

		UnityEngine.Debug.Log(item.name);

		// The enter-game button takes the tag that ServerUIItem.SetUI stored on the entry's own
		// button.
		enterGameButton.Tag = item.gameObject.GetComponent<NGUIButtonEvent>().Tag;
	}

	/// <summary>
	/// Selects a commonly used or recommended entry under the my-server tag, or an ordinary one
	/// otherwise; an id past the end of the list selects nothing and clears the enter-game tag.
	/// </summary>
	public void InitSelectItem(bool isMyServerTag, bool isRecommend=false, int id=0)
	{
		if(isMyServerTag)
		{
			if(!isRecommend)
			{
				if(id<csList.Count)
				{
					SelectItem(csList[id]);
					enterGameButton.Tag = csList[id].GetComponent<NGUIButtonEvent>().Tag;
					return;
				}
			}
			else
			{
				if(id<rsList.Count)
				{
					SelectItem(rsList[id]);
					enterGameButton.Tag = rsList[id].GetComponent<NGUIButtonEvent>().Tag;
					return;
				}
			}
		}
		else
		{
			if(id<osList.Count)
			{
				SelectItem(osList[id]);
				enterGameButton.Tag = osList[id].GetComponent<NGUIButtonEvent>().Tag;
				return;
			}
		}

		enterGameButton.Tag = string.Empty;
	}
	#endregion
}
