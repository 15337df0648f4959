/*
 * Shows reward entries cloned from a hidden template, each tagged with a network id. AddReward
 * places an entry in a five-column grid and shows only the Trans marker whose index matches its
 * state. SetState later switches the markers of the first entry with a matching id. Awake
 * publishes the newest instance through the static Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class SamsaraReport : MonoBehaviour {

    /// <summary>
    /// A reward's state, which is also the index of its marker in SamsaraReportItem.Trans.
    /// </summary>
    public enum RewardState
    {
        Lock,
        Open,
        Get,
    }

    private const float RewardWidth = 600;
    private const float RewardHeight = 80;


    public GameObject CopyItem;

    private List<SamsaraReportItem> rewardlist = new List<SamsaraReportItem>();

    public static SamsaraReport Instance = null;

    void Awake()
    {
        Instance = this;
        CopyItem.transform.localScale = Vector3.zero;
    }

    void Start () {
	}

    public void AddReward(int netId, string level, string num, string icon,int state)
    {
        int index = rewardlist.Count;

        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = CopyItem.transform.parent;
        item.transform.localScale = new Vector3(1, 1, 1);
        // x steps RewardWidth/4 = 150 from -300. Only two y values exist: the first five entries
        // sit at 80 and every later one at -80. Example: index 6 goes to (-150, -80). Entries from
        // index 10 on reuse the second row's positions.
        item.transform.localPosition = new Vector3(-RewardWidth / 2 + ((index % 5))*RewardWidth/4, (index / 5) == 0 ? RewardHeight : -RewardHeight, 0);

        SamsaraReportItem reportitem = item.GetComponent<SamsaraReportItem>();
        reportitem.NetId = netId;
        reportitem.Icon.SetTexture(icon);
        reportitem.Num.text = num;
        for (int i = 0, count = reportitem.Title.Length; i < count; i++)
        {
            reportitem.Title[i].text = level;
        }
        // Markers whose index differs from state are hidden. The matching marker keeps the scale
        // it has in the template. A state outside the array's range hides all of them.
        for(int i = 0,count = reportitem.Trans.Length;i < count;i++)
        {
            if(i != state)
            {
                reportitem.Trans[i].localScale = Vector3.zero;
            }
        }

        rewardlist.Add(reportitem);
    }

    /// <summary>
    /// Searches linearly by NetId. Only the first match changes, and an unknown id does nothing.
    /// </summary>
    public void SetState(int netId,int state)
    {
        for (int i = 0, count = rewardlist.Count; i < count; i++)
        {
            if (rewardlist[i].NetId == netId)
            {
                for(int j = 0,c = rewardlist[i].Trans.Length;j < c;j++)
                {
                    // Unlike AddReward, this sets the chosen marker's scale to 1 explicitly, so a
                    // marker hidden earlier can reappear.
                    if(j == state)
                    {
                        rewardlist[i].Trans[j].localScale = new Vector3(1, 1, 1);
                    }else
                    {
                        rewardlist[i].Trans[j].localScale = Vector3.zero;
                    }
                }
                break;
            }
        }
    }
	
}
