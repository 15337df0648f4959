/*
 * Runs the tower screen through its static Instance. It builds floor widgets that alternate left
 * and right up a scrolling column, moves the shared Character between floors and footsteps, and
 * keeps a scrolling list of records whose panel bounds grow as records are added. Awake hides both
 * templates and all five buttons by zero scale, so they must be revealed elsewhere. ClearSamsara
 * resets the record list and its running height. ResetFloor darkens every step and returns the
 * character to the first floor.
 */
using UnityEngine;
using System.Collections.Generic;

public class SamsaraTower : MonoBehaviour {

    public GameObject FloorCopyItem;      //层数复制Item
    public Transform FloorTrans;      //层数Trans
    public UIPanelController FloorController;     //层数Controller
    public Transform Character;       //主角
    public Transform FirstFloor;      //第一层的位置
    public Transform Button_Start;      //开始探险按钮
    public Transform Button_Climb;      //继续探险按钮
    public Transform Button_Reset;      //重置按钮
    public Transform Button_Purchase;   //钥匙按钮
    public Transform Button_UpgradeVIP; //VIP按钮
    public GameObject CopyItem;       //记录的Item
    public UIPanelController Controller; //记录的Controller
    public Transform ParentTrans;     //上滑Trans
    public UILabel BestRecord;        //最佳记录
    /// <summary>
    /// Running y offset for the next record. It starts at zero and only decreases, by each record's
    /// height.
    /// </summary>
    private float RecordHeight = 0;  //Record高度统计

    public List<SamsaraFloorItem> FloorItems = new List<SamsaraFloorItem>();// 层数容器
    public List<SamsaraItem> Recorditems = new List<SamsaraItem>();     //记录的容器

    public UILabel ResetTimes;
    public UILabel ResetLabel;

    public static SamsaraTower Instance = null;
    
    void Awake()
    {
        Instance = this;
        CopyItem.transform.localScale = Vector3.zero;
        FloorCopyItem.transform.localScale = Vector3.zero;
        Button_Start.localScale = Vector3.zero;
        Button_Climb.localScale = Vector3.zero;
        Button_Reset.localScale = Vector3.zero;
        Button_Purchase.localScale = Vector3.zero;
        Button_UpgradeVIP.localScale = Vector3.zero;
    }

	void Start () {
	    
	}

	void Update () {
	    
	}
	
	
    public void AddSamsara(string title,string items)
    {
        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = ParentTrans;
        item.transform.localScale = new Vector3(1, 1, 1);

      

        // items holds flat triples of count, background texture and name, which are passed in
        // order to SamsaraItem.AddItem.
        string[] itemstrings = items.Split(',');
        
        float height = 125;       //2行高度
        // More than 15 strings means more than five items, which SamsaraItem wraps onto a further
        // row of 80.
        if(itemstrings.Length > 15)//3行高度
        {
            height += 80;
        }

        // Each record sits below the previous one, starting at y = 225. For example, two records
        // of height 125 sit at 225 and 100.
        item.transform.localPosition = new Vector3(0,225 + RecordHeight, 0);
        RecordHeight -= height;
        

        SamsaraItem samsara = item.GetComponent<SamsaraItem>();
        samsara.Title.text = title;
        for (int i = 0, count = itemstrings.Length; i < count; i+=3)
        {
            samsara.AddItem(itemstrings[i], itemstrings[i + 1], itemstrings[i + 2]);
        }

        Recorditems.Add(samsara);
        
        // Once the stack passes 375 units, the scroll panel's bottom bound grows so the new record
        // can be reached. It grows by the whole height if the stack already passed 375 before this
        // record, and otherwise only by the overflow. Example: a fourth record of 125 brings
        // RecordHeight to -500; 500 - 125 = 375 is not above 375, so the second branch adds 500 -
        // 375 = 125.
        if(-RecordHeight - height > 375)
        {
            Controller.bottom += height;
            Controller.OnDragCantInertia(new Vector2(0,height));
        }else if( -RecordHeight > 375)
        {
            Controller.bottom += -RecordHeight - 375;
            Controller.OnDragCantInertia(new Vector2(0,-RecordHeight - 375));
        }
    }

    /// <summary>
    /// Call this before rebuilding the list, because RecordHeight and the panel bounds accumulate
    /// across AddSamsara calls.
    /// </summary>
    public void ClearSamsara()
    {
        Controller.top = 0;
        Controller.bottom = 0;
        RecordHeight = 0;
        ParentTrans.localPosition = Vector3.zero;
        for(int i = 0,count = Recorditems.Count;i < count;i++)
        {
            Destroy(Recorditems[i].gameObject);
        }
        Recorditems.Clear();
    }

    /// <summary>
    /// A floor's index in FloorItems is also its Id. Floors rise 180 per index from y = 60 and
    /// alternate x between -18 and -210. Odd floors are mirrored by turning their Back child 180
    /// degrees.
    /// </summary>
    public void AddFloor(string name,string icon,int state)
    {
        int index = FloorItems.Count;
        GameObject item = Instantiate(FloorCopyItem) as GameObject;
        item.transform.parent = FloorTrans;
        item.transform.localScale = new Vector3(1, 1, 1);
        float x = 0;
        float y = 60 + 180 * index;

        if(index % 2 == 0)
        {
            //左侧
            x = -18;
        }else
        {
            //右侧
            x = -210;
        }
        item.transform.localPosition = new Vector3(x,y,0);

        SamsaraFloorItem floor = item.GetComponent<SamsaraFloorItem>();
        floor.Id = index;
        floor.Name[0].text = name;
        floor.Name[1].text = name;
        floor.Icon.SetTexture(icon);
        floor.State = state;

        // Init clones the footsteps here, so a floor's SetFootStep works only after AddFloor has
        // run for it.
        floor.LineTrans.Init();
        if(index % 2 != 0)
        {
            item.transform.FindChild("Back").localEulerAngles = new Vector3(0,180,0);
        }
        FloorItems.Add(floor);
        // The panel's top bound moves down 180 for each floor beyond the second. Example: adding
        // the fifth floor leaves it 540 below where it started.
        if(FloorItems.Count > 2)
        {
            FloorController.top -= 180;
        }
    }

    public void SetFloorState(int floor,int state)
    {
        // Floor indexes at or past FloorItems.Count are ignored.
        if(floor < FloorItems.Count)
        {
            FloorItems[floor].State = state;
        }
    }

    /// <summary>
    /// Needs at least one floor, because FloorItems[0] is set to state 1 after every floor is set
    /// to 0.
    /// </summary>
    public void ResetFloor()
    {
        foreach (SamsaraFloorItem item in FloorItems)
        {
            // The range 0 to 9 covers all nine footsteps and the floor step. Because isdark is
            // set, the character is not moved.
            item.SetFootStep(0,9,true);
            item.State = 0;
        }

        FloorItems[0].State = 1;

        SetCharacterFloor(0);

        // SetCharacterFloor(0) has already put the character on FirstFloor at (0, 50, 0) with unit
        // scale.
        Character.parent = FirstFloor;
        Character.localPosition = new Vector3(0,50,0);
    }

    /// <summary>
    /// Floor 0 or below means the FirstFloor start spot. Floor n means the widget FloorItems[n-1],
    /// so floor 3 is FloorItems[2]. The scale is restored to 1 in case the character was hidden.
    /// </summary>
    public void SetCharacterFloor(int floor)
    {
        if(floor <= 0)
        {
            Character.parent = FirstFloor;
        }else
        {
            Character.parent = FloorItems[floor -1].transform;
        }

        Character.localScale = new Vector3(1,1,1);
        Character.localPosition = new Vector3(0,50,0);
    }
}
