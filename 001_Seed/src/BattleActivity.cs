/*
 * Builds a horizontal row of activity cards cloned from a hidden template. Awake measures the
 * screen width in UI units and sizes the clip area from it. AddItem places each card 220 units
 * right of the previous one and updates uiPanelController.bottom once a card passes the clip edge.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleActivity : MonoBehaviour
{
	private List<BattleActivityItem> activitylist = new List<BattleActivityItem>();

    public UIPanel uipanel;
    public UIPanelController uiPanelController;

	public GameObject CopyItem;

	public static BattleActivity Instance = null;
	public UIRoot root;

    private float begin;
    private float width;
    private float clipwidth; 
	private void Awake()
	{
		Instance = this;
        CopyItem.transform.localScale = Vector3.zero;

        // Screen width in UI units: the screen width times activeHeight over the screen height,
        // scaled by CameraSize. For example, 1920x1080 with activeHeight 640 and CameraSize 1
        // gives about 1137.8.
        float w = Screen.width * ((float)root.activeHeight / (float)Screen.height);
        float h = root.activeHeight;

        w *= Seed.App.game.guiMgr.CameraSize;
        h *= Seed.App.game.guiMgr.CameraSize;

        // With w ≈ 1137.8, begin ≈ -398.9 and clipwidth ≈ 997.8.
        begin = -w / 2 + 70 + 100;
        width = 220;
        clipwidth = w - 140;

        uipanel.clipRange = new Vector4(-14, 0, w - 140, 650);
	}

	public void AddItem(string itemName, string function, string name, List<string> opentime, string texture,
		bool enable, bool finished, string level, string times, bool tip)
	{
		GameObject g = Instantiate(CopyItem) as GameObject;
		g.transform.parent = CopyItem.transform.parent;
		g.transform.localScale = Vector3.one;
        g.transform.localPosition = new Vector3(begin + activitylist.Count * width, 0, 0);
		g.name = itemName;
		BattleActivityItem item = g.GetComponent<BattleActivityItem>();
		item.Title.text = name;
        // opentime must hold at least one entry; a second entry grows the background to a height
        // of 56 to fit it.
        item.OpenTime[0].text = opentime[0];
        if (opentime.Count > 1)
        {
            item.OpenTimeBg.height = 56;
            item.OpenTime[1].text = opentime[1];
        }
        item.Bg.SetTexture(texture);
		item.GetComponent<NGUIButtonEvent>().Tag = function;
		item.Attend.ButtonEnable = enable;

		if (!enable)
		{
			item.Attend.GetComponentInChildren<UISprite>().spriteName = "button3_19";
		}

		item.Attend.Tag = function;
		item.Function = function;
		item.Finished.SetActive(finished);

		if (!string.IsNullOrEmpty(level))
		{
			item.Level.text = level;
			item.Attend.gameObject.SetActive(false);
		}
		else
		{
			item.Level.gameObject.SetActive(false);
		}


		if (!string.IsNullOrEmpty(times))
		{
			item.Trans_Times.localScale = Vector3.one;
			item.Times.text = times;
			item.Trans_Times.localPosition = item.OpenTimeBg.transform.parent.localPosition + new Vector3(0,item.OpenTimeBg.height + 5,0);
		}
		else
		{
			item.Trans_Times.localScale = Vector3.zero;
		}
		
		if (tip)
		{
			item.Tip.localScale = Vector3.one;
		}
		else
		{
			item.Tip.localScale = Vector3.zero;
		}

        // Compares the new card's right edge with a limit 10 units inside the clip's half-width,
        // about 488.9 with the numbers above. The card at count 4 reaches about 591.1, so bottom
        // becomes about -102.2.
        if (begin + activitylist.Count * width + width / 2 > clipwidth / 2 - 10)
        {
            uiPanelController.bottom = clipwidth / 2 - 10 - (begin + activitylist.Count * width + width / 2);
        }

		activitylist.Add(item);
	}

	public int GetBattleItemCount()
	{
		return activitylist.Count;
	}

	public BattleActivityItem GetBattleItem(int index)
	{
		return activitylist[index];
	}

	public void SetTip(string function, bool tip)
	{
		for (int i = 0, iMax = activitylist.Count; i < iMax; i++)
		{
			if (activitylist[i].Function == function)
			{
				if (tip)
				{
                    activitylist[i].Tip.localScale = Vector3.one;
				}
				else
				{
                    activitylist[i].Tip.localScale = Vector3.zero;
				}
				// Only the first card with a matching function is changed.
				break;
			}
		}
	}

    /// <summary>
    /// 活动拖拽
    /// </summary>
    /// 参数是存储第一个item脚本对应的活动li数组中的index
    public void OnDragItemByIndex(int index)
    {
        // x is how many whole cards fit in the clip width, 4 for ≈ 997.8. An index of 15 becomes
        // 8, which is above 4, so with at least 4 cards the row is offset by -7 * 220 = -1540.
        index -= 7;
        int x = (int)(clipwidth / width);
        int count = activitylist.Count / x;

        if (count > 0 && index > x)
        {
            uiPanelController.SetItemsPos(new Vector2(-(index - 1) * width, 0));
        }
    }

}
