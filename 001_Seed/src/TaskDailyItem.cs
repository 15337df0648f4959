/*
 * Drives one daily task row: it clones a template reward widget into a horizontal row, tags
 * buttons with ids so click handlers can tell rows and rewards apart, and switches the action
 * buttons by task state. CreateAwardItems clears earlier clones first, so it can run again when
 * the row is reused. InitDealEventId copies ItemID into the button tags, so it should run after
 * ItemID is set.
 */
using UnityEngine;
using System.Collections;

public class TaskDailyItem : MonoBehaviour 
{
    public UILabel TaskName;
    public UISprite TaskIcon;
    public GameObject GetAward;
    public GameObject HasSubmit;
    public GameObject GoTask;
    public GameObject AwardItemObj;
    public UILabel Describe;

    public int ItemID = -1;

    public GameObject taskAwardItem;

    /// <summary>
    /// Holds the clones made by CreateAwardItems; GetTaskDailyAwardItem indexes into it.
    /// </summary>
    private ArrayList taskAwardItemsList = new ArrayList();
    public int offsetPos = 70;
	// Use this for initialization
	void Start () 
    {

	}

    public void CreateAwardItems(int count)
    {
        ClearAwardItems();
        for (int i = 0; i < count; ++i)
        {
            GameObject obj = Instantiate(taskAwardItem) as GameObject;
            
            obj.transform.parent = transform;
            // Clones sit offsetPos apart along x from the template; with the default 70 and a
            // template at x 10, clone 2 lands at x 150.
            obj.transform.localPosition = new Vector3(taskAwardItem.transform.localPosition.x + (offsetPos * i), taskAwardItem.transform.localPosition.y, 0.0f);
            obj.transform.localScale = Vector3.one;

            // The tag packs row and slot as ItemID*100+i, so row 4, slot 2 gives "402"; ids stay
            // distinct only while a row has fewer than 100 rewards.
            obj.GetComponent<NGUIButtonEvent>().Tag = (ItemID * 100 + i).ToString();
            taskAwardItemsList.Add(obj);
        }

        // The template is hidden by zero scale and is never added to the list, so ClearAwardItems
        // never destroys it.
        taskAwardItem.transform.localScale = Vector3.zero;
    }

    public void ClearAwardItems()
    {
        for (int i = 0; i < taskAwardItemsList.Count; ++i)
        {
            DestroyImmediate((GameObject)taskAwardItemsList[i]);
        }

        taskAwardItemsList.Clear();
    }
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void InitDealEventId()
    {
        GoTask.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
        GetAward.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }


    public void SetTaskState(int state)
    {
        // State 1 shows the go button, 2 the claim button, and 3 only the submitted mark; any
        // other value leaves the widgets unchanged.
        switch (state)
        { 
            case 1:
                {
                    GoTask.SetActive(true);
                    GetAward.SetActive(false);
                    HasSubmit.transform.localScale = Vector3.zero;
                }
                break;
            case 2:
                {
                    GoTask.SetActive(false);
                    GetAward.SetActive(true);
                    HasSubmit.transform.localScale = Vector3.zero;
                }
                break;
            case 3:
                {
                    GoTask.SetActive(false);
                    GetAward.SetActive(false);
                    HasSubmit.transform.localScale = Vector3.one;
                }
                break;
            default:
                break;
        }
    }

    public TaskDailyAwardItem GetTaskDailyAwardItem(int index)
    {
        // The index must be below the count last passed to CreateAwardItems.
        return ((GameObject)taskAwardItemsList[index]).GetComponent<TaskDailyAwardItem>();
    }
}
