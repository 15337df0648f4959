/*
 * Collects reward entries for a tower floor, merges repeats, and lays them out as copies of a
 * template item in a row centred on the template. Callers feed entries through AddRewardInfo and
 * then call CreatItems to build and fill the row. The dictionary and the list hold the same
 * RewardInfo objects, so the list keeps first-seen order while the dictionary entries carry the
 * summed counts. The remaining methods toggle buttons and tips, and the static Instance points at
 * the live component between Awake and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class SamsaraTowerReward : MonoBehaviour
{
    public static SamsaraTowerReward Instance;

    [SerializeField]
    CounterpartRewardItem samsaraRewardItem;
    [SerializeField]
    private GameObject arriveTopFloor;
    [SerializeField]
    private UILabel label;
    [SerializeField]
    private UILabel label2;
    [SerializeField]
    private GameObject leavebutton;
    [SerializeField]
    private GameObject nextbutton;
    [SerializeField]
    private GameObject nextFloorTips;

    [SerializeField]
    private int itemOffset;
    [SerializeField]
    private Vector3 singleButtonPostion = Vector3.zero;
    
    private Dictionary<string, RewardInfo> rewardInfoDic = new Dictionary<string, RewardInfo>();

    private List<RewardInfo> rewardInfos = new List<RewardInfo>();
    private List<CounterpartRewardItem> rewardItems = new List<CounterpartRewardItem>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// False hides the next button, shows the next-floor tip and moves the leave button to
    /// singleButtonPostion; true does not move the leave button back.
    /// </summary>
    public void SetNextWaveButtonActive(bool active)
    {
        if (!active)
        {
            nextbutton.SetActive(false);
            nextFloorTips.SetActive(true);
            leavebutton.transform.localPosition = singleButtonPostion;
        }
        else
        {
            nextbutton.SetActive(true);
            nextFloorTips.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the top-floor marker and the next-floor tip as opposites; whichever of this and
    /// SetNextWaveButtonActive runs last decides the tip.
    /// </summary>
    public void SetArriveTopFloor(bool arrive)
    {
        arriveTopFloor.SetActive(arrive);
        nextFloorTips.SetActive(!arrive);
    }

    public void AddRewardInfo(int index, int type, int ID, string Icon, int Num, string Name, bool Chip, string Bg, string Rare, bool isEquip)
    {
        RewardInfo j = new RewardInfo(type, ID, Icon, Name, Num, Chip, Bg, Rare, isEquip);

        // Entries are merged by type and ID: for a repeated key only Num is added to the stored
        // entry, and the other arguments of the new one are dropped.
        string key = type + "," + ID;
        if (rewardInfoDic.ContainsKey(key))
        {
            rewardInfoDic[key].num += Num;
        }
        else
        {
            rewardInfoDic.Add(key,j);
            rewardInfos.Add(j);
        }
    }

    public void CreatItems()
    {
        int count = rewardInfos.Count;
        int half = 0;
        // Odd counts centre the middle item on the template: for 3 items half is 2, so the offsets
        // are -1, 0 and 1 times itemOffset.
        if (count %2 >0 )
        {
            half = Mathf.CeilToInt(count * 1.0f / 
                2.0f);
            for (int i = 0; i < count;i++ )
            {
                GameObject Item = Instantiate(samsaraRewardItem.gameObject) as GameObject;
                Item.transform.parent = samsaraRewardItem.transform.parent;
                Item.transform.localScale = Vector3.one;
                Item.transform.localPosition = samsaraRewardItem.transform.localPosition + new Vector3(itemOffset*(i-half+1),0.0f,0.0f);
                Item.SetActive(true);
                rewardItems.Add(Item.GetComponent<CounterpartRewardItem>());
            }
        }
        else
        {
            // Even counts first shift the template itself by half a step, using integer division,
            // so 4 items land at -1.5, -0.5, 0.5 and 1.5 steps from its old spot; the shift stays
            // on the template after the call.
            half = count / 2;
            samsaraRewardItem.transform.localPosition += new Vector3(itemOffset / 2, 0f, 0f);
            for (int i = 0; i < count; i++)
            {
                GameObject Item = Instantiate(samsaraRewardItem.gameObject) as GameObject;
                Item.transform.parent = samsaraRewardItem.transform.parent;
                Item.transform.localScale = Vector3.one;
                Item.transform.localPosition = samsaraRewardItem.transform.localPosition + new Vector3(itemOffset * (i-half), 0.0f, 0.0f);
                Item.SetActive(true);
                rewardItems.Add(Item.GetComponent<CounterpartRewardItem>());
            }
        }
        // Copies each entry's icon, name, summed count, chip flag, background and rarity onto the
        // item at the same index, reading the entry through its type,ID key.
        for (int i = 0; i < count; i++)
        {
            string key = rewardInfos[i].type + "," + rewardInfos[i].id;
            RewardInfo j = rewardInfoDic[key];
            rewardItems[i].setIcon(j.icon);
            rewardItems[i].setName(j.name);
            rewardItems[i].setNum(j.num.ToString());
            rewardItems[i].setChip(j.chip);
            rewardItems[i].SetBg(j.bg);
            rewardItems[i].SetRare(j.rare,j.isEquip);
        }
    }
}
