/*
 * Builds and animates the main-city HUD: five groups of function buttons cloned from hidden
 * template objects, a row of countdown items, a chat feed, and panels that slide in and out. Each
 * Add/Init method clones a template, fills in its title, icon, id and NGUIButtonEvent Tag, inserts
 * it into a list at a given slot and repositions that list. The Tag string is the key that
 * SetAreaHint, RemoveMenu, GetItemObject and the effect methods later search by. A button added
 * with playAni drives a small state machine: AniInit lifts it above a backdrop, Update waits two
 * seconds and starts an iTween move, and AniComplete/AniFinish restore it and announce
 * "MainCityFunc_NewIcon" and "MainCityFunc_FinishAni" through the GUI manager. Menu folding and
 * the hide/show panels chain iTween stages through oncomplete callbacks named as strings, with
 * flags such as IsOpenMenu, isMove and isMoveBanner recording state between the stages.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using DG.Tweening;

public class MainCityFunc : MonoBehaviour
{
    static Dictionary<string, int> m_StaticHashtable;

    /// <summary>
    /// Template chat line; AddChatMessage clones it once per message and hands the clone to grid.
    /// </summary>
    public ChatMessage chatMessage;
    public MyGrid grid;
    private int lastOffSet = 0;

    public List<ChatMessage> chatList = new List<ChatMessage>();

    public MainTasksControl mainTasksControl;

    public GameObject Arrow;
    public UISprite Arrow2;
    public Transform TeamRequest;

    //Ani information
    public GameObject Ani_Bg = null;
    /// <summary>
    /// Ani_Bg and Ani_BgBox form the backdrop behind an icon while it animates in: AniInit shows
    /// them, and AniFinish and Awake hide them.
    /// </summary>
    public GameObject Ani_BgBox = null;
    /// <summary>
    /// A new animated item is parented here, placed at local zero and then reparented; Unity keeps
    /// the world position on reparenting, so the animation starts from this transform's spot on
    /// screen.
    /// </summary>
    public Transform Ruler = null;
    /// <summary>
    /// Template for the "fx_ui_tishi" effect that InitEffect clones under a button.
    /// </summary>
    public GameObject ActiveEffect = null;
    /// <summary>
    /// The area templates are scaled to zero in Awake so the templates never show; Instantiate
    /// copies that scale, which is why every clone sets localScale to one.
    /// </summary>
    public GameObject Area1Item = null; // main btn
    public GameObject Area2Item = null; // item 1
    public GameObject AllArea2Item = null; // item 2
    public GameObject Area3Item = null; // main btn
    public GameObject AllArea3Item = null; // item 3
    public GameObject Area4Item = null; // item 4
    /// <summary>
    /// Area4Panel and Area5Panel are toggled through DisplayArea4 and DisplayArea5.
    /// </summary>
    public GameObject Area4Panel = null;
    public GameObject Area5Item = null; // item 5
    public GameObject Area5Panel = null;

	public GameObject equiptip;
	public MainPetTip pettip;
    /// <summary>
    /// Shown by AniInit and hidden by Update at the moment the two-second wait ends and the move
    /// begins.
    /// </summary>
    public GameObject AniEffect = null;

    public UILabel tasknum;

    /// <summary>
    /// Area1 buttons in slot order; slot i sits 78*i units left of Area1Item, so index 0 is at the
    /// template's position.
    /// </summary>
    public List<MainArea1Item> Arealist1 = new List<MainArea1Item>();

    /// <summary>
    /// Arealist2 holds only the always-shown Area2 buttons, kept sorted by their stored id;
    /// AllArealist2 holds every Area2 button in the slot order the caller gives. Each always-shown
    /// button exists twice, once in each list.
    /// </summary>
    public List<MainArea2Item> Arealist2 = new List<MainArea2Item>();
    public List<MainArea2Item> AllArealist2 = new List<MainArea2Item>();

    /// <summary>
    /// Same pairing as Area2: Arealist3 is the sorted always-shown subset and AllArealist3 holds
    /// every Area3 button.
    /// </summary>
    public List<MainArea3Item> Arealist3 = new List<MainArea3Item>();
    public List<MainArea3Item> AllArealist3 = new List<MainArea3Item>();

    /// <summary>
    /// Area4 and Area5 buttons, each slot 100 units left of the previous one.
    /// </summary>
    public List<MainArea4Item> Arealist4 = new List<MainArea4Item>();
    public List<MainArea5Item> Arealist5 = new List<MainArea5Item>();

    /// <summary>
    /// Rotated to z 0 when the menu finishes opening and to z -90 when it finishes closing.
    /// </summary>
    public UISprite showMenuIcon;
    public UISprite popArrowIcon;
    public UISprite popArrowIcon5;
    public GameObject FriendHint;
    public GameObject ChatHint;
    /// <summary>
    /// True while the Area2/Area3 parents rest at zero and the AllArea2/AllArea3 parents are
    /// offset, false for the reverse. It flips only when the second stage of a menu transition
    /// starts, and GetItemObject uses it to choose which Area3 list to search.
    /// </summary>
    public bool IsOpenMenu = true;

    //Independent information
    public GameObject ActivityHint;
    /// <summary>
    /// ActivityHint is only hidden in Awake in the code here.
    /// </summary>
    public UILabel ActivityHint_Title;
    public UILabel ActivityHint_Time;
    public Transform ActivityHint_Point;

    /// <summary>
    /// Template for the countdown items; the k-th item sits 85*k units to its left.
    /// </summary>
    public GameObject IndependentItem;
    /// <summary>
    /// Countdown items in display order, each identified by its Function string.
    /// </summary>
    List<MainIndependentItem> independentList = new List<MainIndependentItem>();

    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static MainCityFunc Instance = null;

    /// <summary>
    /// Seconds left before a queued icon starts moving; the Add methods set it to 2.0 and Update
    /// counts it down.
    /// </summary>
    private float AniCircle = 0.0f;
    /// <summary>
    /// 0 = idle, 1 = waiting out AniCircle, 2 = iTween move in progress. Each Add method with
    /// playAni overwrites all the Ani* fields, so only one icon animation is tracked at a time.
    /// </summary>
    private int AniStep = 0;
    private Vector3 AniGoalPostion;
    private GameObject AniObject;
    private GameObject AniCopyObject;
    private GameObject AniGoalObject;
    /// <summary>
    /// Tag of the button being animated; AniFinish sends it with "MainCityFunc_NewIcon", which is
    /// delayed until the animation ends.
    /// </summary>
    private string AniGoalFunction = string.Empty;
    private string NewTex = string.Empty;
    private float n = 4.0f;

    /// <summary>
    /// When true, AniFinish attaches the "fx_ui_tishi" effect to the animated item. Only
    /// AddItemToArea1 can set it to true, and AniFinish always resets it to false.
    /// </summary>
    private bool AniShowEffect = false;

    /// <summary>
    /// AniFinish activates AniShowHintObject when AniShowHint is positive, then resets both fields.
    /// </summary>
    private int AniShowHint = 0;
    private GameObject AniShowHintObject = null;

    /// <summary>
    /// Reads and writes Area4Panel's active state; SetActive is called only when the value actually
    /// changes.
    /// </summary>
    public bool DisplayArea4
    {
        get
        {
            return Area4Panel.activeSelf;
        }

        set
        {
            if (value != Area4Panel.activeSelf)
            {
                Area4Panel.SetActive(value);
            }
        }
    }
    /// <summary>
    /// Same as DisplayArea4, for Area5Panel.
    /// </summary>
    public bool DisplayArea5
    {
        get
        {
            return Area5Panel.activeSelf;
        }

        set
        {
            if (value != Area5Panel.activeSelf)
            {
                Area5Panel.SetActive(value);
            }
        }
    }

    /// <summary>
    /// True from the moment an Add method with playAni sets AniStep to 1 until AniComplete sets it
    /// back to 0.
    /// </summary>
    public bool IsPlaying
    {
        get { return !(AniStep == 0); }
    }

	private void Awake ()
	{
		// Every reference through Instance, including the one inside SetAreaHint, depends on this
		// assignment.
		Instance = this;
		
		Area1Item.transform.localScale = Vector3.zero;
        Area2Item.transform.localScale = Vector3.zero;
        AllArea2Item.transform.localScale = Vector3.zero;
        Area3Item.transform.localScale = Vector3.zero;
        AllArea3Item.transform.localScale = Vector3.zero;
        Area4Item.transform.localScale = Vector3.zero;
        Area5Item.transform.localScale = Vector3.zero;
        IndependentItem.transform.localScale = Vector3.zero;

        Ani_Bg.SetActive(false);
        Ani_BgBox.SetActive(false);

        // The lists are public and serialized, so clearing them drops any entries assigned in the
        // inspector before buttons are added at runtime.
        Arealist1.Clear();
        Arealist2.Clear();
        AllArealist2.Clear();
        Arealist3.Clear();
        AllArealist3.Clear();
        Arealist4.Clear();
        Arealist5.Clear();
        chatList.Clear();
        DisplayArea4 = false;
        DisplayArea5 = false;

        IsOpenMenu = true;

        ActivityHint.SetActive(false);
        // "friend" and "chat" are handled by special cases in SetAreaHint that scale FriendHint
        // and ChatHint to zero.
        SetAreaHint("friend", false);
        SetAreaHint("chat", false);
    }

	private void Start()
	{
	}

    void Update()
    {
        if (n > 0.0f)
        {
            n -= Time.deltaTime;
            if (n <= 0.0f)
            {

                
            }
        }

        // Phase 1 of the add-icon animation. Once the 2-second wait runs out, the icon moves to
        // AniGoalPostion over 1 second, and iTween calls AniComplete on this GameObject by name
        // when it arrives.
        if (AniStep == 1 && AniCircle > 0.0f)
        {
            AniCircle -= Time.deltaTime;
            if (AniCircle <= 0.0f)
            {
                if (AniCopyObject != null)
                {
                    AniObject.transform.parent = AniGoalObject.transform.parent;
                }
                AniCircle = 0.0f;
                AniStep = 2;
                iTween.MoveTo(AniObject, iTween.Hash("position", AniGoalPostion, "time", 1.0f, "islocal", true, "oncomplete", "AniComplete", "oncompletetarget", this.gameObject));

                AniEffect.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Must run after AniObject is assigned. Adding 10 to every UIWidget depth draws the icon above
    /// Ani_Bg, and AniFinish subtracts the same 10, so the two calls must stay paired. The item
    /// must have a BoxCollider, which is disabled so it cannot be clicked while it is moving.
    /// </summary>
    private void AniInit()
    {
        Ani_Bg.SetActive(true);
        Ani_BgBox.SetActive(true);

        UIWidget[] items = AniObject.transform.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget item in items)
        {
            item.depth += 10;
        }

        AniObject.GetComponent<BoxCollider>().enabled = false;

        AniEffect.gameObject.SetActive(true);
    }

    /// <summary>
    /// Undoes AniInit and then raises the events that the Add methods skip when playAni is set.
    /// </summary>
    private void AniFinish()
    {
        Ani_Bg.SetActive(false);
        Ani_BgBox.SetActive(false);

        UIWidget[] items = AniObject.transform.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget item in items)
        {
            item.depth -= 10;
        }

        // While the guide manager is processing, the collider stays disabled after the animation.
        if (!Seed.App.game.guideMgr.isProcessing)
        {
            AniObject.GetComponent<BoxCollider>().enabled = true;
        }

        if (AniCopyObject != null)
        {
            Destroy(AniCopyObject);
        }

        if (AniShowEffect)
        {
            InitEffect(AniObject);
        }
        AniShowEffect = false;

        if (AniShowHint > 0 && AniShowHintObject != null)
        {
            AniShowHintObject.SetActive(true);
        }
        AniShowHint = 0;
        AniShowHintObject = null;

        // Sends the deferred per-button notification first and then the general "animation
        // finished" event.
        Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", AniGoalFunction);
        Seed.App.game.guiMgr.sendEvnet("MainCityFunc_FinishAni", string.Empty);
    }

    /// <summary>
    /// Called by name from iTween's oncomplete. AniStep is cleared before AniFinish, so IsPlaying
    /// is already false when the finish events go out.
    /// </summary>
    private void AniComplete()
    {
        AniStep = 0;
        AniFinish();
    }

    /// <summary>
    /// Sends "MainCityFunc_NewIcon" again for every existing button. Arealist2 and Arealist3 are
    /// skipped because each of their entries duplicates a Tag already present in AllArealist2 or
    /// AllArealist3. Every item must carry an NGUIButtonEvent.
    /// </summary>
    public void RefreshGuideEvent()
    {
        for (int i = 0, size = Arealist1.Count; i < size; i++)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", Arealist1[i].GetComponent<NGUIButtonEvent>().Tag);
        }
        for (int i = 0, size = AllArealist2.Count; i < size; i++)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", AllArealist2[i].GetComponent<NGUIButtonEvent>().Tag);
        }
        for (int i = 0, size = AllArealist3.Count; i < size; i++)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", AllArealist3[i].GetComponent<NGUIButtonEvent>().Tag);
        }
        for (int i = 0, size = Arealist4.Count; i < size; i++)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", Arealist4[i].GetComponent<NGUIButtonEvent>().Tag);
        }
        for (int i = 0, size = Arealist5.Count; i < size; i++)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", Arealist5[i].GetComponent<NGUIButtonEvent>().Tag);
        }
    }

    /// <summary>
    /// id is the slot to insert at (0..Arealist1.Count, otherwise the Insert throws); index is only
    /// stored in comp.id. A Tag that already exists creates nothing, but its NewIcon event is still
    /// sent. Example with x = 78 and id = 2: the new item goes to template.x - 156, and the items
    /// at old slots 2 and 3 move to -234 and -312.
    /// </summary>
    public void AddItemToArea1(int id, int index, string name, string icon, string objectname, string buttonEvent, bool playAni, bool showEffect, bool isHint, int state, string leftTime)
    {
        int x = 78;

        for (int i = 0, size = Arealist1.Count; i < size; i++)
        {
            if (Arealist1[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
                return;
            }
        }

        GameObject item = Instantiate(Area1Item) as GameObject;
        item.transform.parent = Area1Item.transform.parent;
        item.transform.localScale = Vector3.one;
        if (playAni)
        {   //如果有动画，先设置到中心位置
            // Parent to Ruler, zero the position, then reparent back. The world position survives
            // the reparent, so the icon starts from Ruler's location.
            item.transform.parent = Ruler;
            item.transform.localPosition = Vector3.zero;
            item.transform.parent = Area1Item.transform.parent;
            // Runs before the Insert, so Arealist1[i] for i >= id are exactly the items that shift
            // up one slot. With animation they glide there over 1 second instead of jumping.
            for (int i = id, size = Arealist1.Count; i < size; i++)
            {
                iTween.MoveTo(Arealist1[i].gameObject, iTween.Hash("position", Area1Item.transform.localPosition - new Vector3(x * (i + 1), 0f, 0f), "time", 1.0f, "islocal", true));
            }

            // Starts the state machine that Update advances; the icon waits 2 seconds before
            // flying to its slot.
            AniStep = 1;
            AniCircle = 2.0f;
            AniObject = item.gameObject;
            AniGoalPostion = Area1Item.transform.localPosition - new Vector3(x * id, 0f, 0f);

            AniGoalFunction = buttonEvent;
            // When state is 0 or less, AniShowEffect keeps its previous value, which AniFinish
            // leaves at false.
            if (state > 0)
            {
                AniShowEffect = isHint;
            }

            AniInit();
        }
        else
        {
            // Without animation, the new item and the shifted items snap to their slots straight
            // away.
            item.transform.localPosition = Area1Item.transform.localPosition - new Vector3(x * id, 0f, 0f);
            for (int i = id, size = Arealist1.Count; i < size; i++)
            {
                Arealist1[i].transform.localPosition = Area1Item.transform.localPosition - new Vector3(x * (i + 1), 0f, 0f);
            }

            if (state > 0 && isHint)
            {
                InitEffect(item);
            }
        }

        MainArea1Item comp = item.GetComponent<MainArea1Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        // Any non-empty leftTime sets the text, but only the "Activity" Tag also scales BottomHint
        // up to one; for other tags it keeps the template's scale.
        if (leftTime != string.Empty)
        {
            comp.BottomHint.text = leftTime;

            if (buttonEvent == "Activity")
            {
                comp.BottomHint.transform.localScale = Vector3.one;
            }
        }

        // With state > 0 the red-dot Hint is always hidden (the effect is shown instead when
        // isHint is true). Otherwise Hint is hidden when isHint is false and left at the
        // template's scale when it is true.
        if (state > 0)
        {
            comp.Hint.localScale = Vector3.zero;
        }
        else
        {
            if (isHint == false)
            {
                comp.Hint.localScale = Vector3.zero;
            }
        }

        // An empty objectname keeps Unity's clone name.
        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        Arealist1.Insert(id, comp);

        // With animation, this event is sent from AniFinish instead.
        if (!playAni)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
        }
    }

    /// <summary>
    /// Unlike Area1, this method does not check for an existing Tag, so a repeated call adds a
    /// second button. Every call adds to AllArealist2; isAlwaysShow also adds a copy to Arealist2.
    /// Rows are 78 units apart vertically.
    /// </summary>
    public void AddItemToArea2(int id, int index, string name, string icon, string objectname, string buttonEvent, bool isHint, bool isAlwaysShow, bool playAni = false)
    {
        int y = 78;

        GameObject newItem = Instantiate(AllArea2Item) as GameObject;
        newItem.transform.parent = AllArea2Item.transform.parent;
        newItem.transform.localScale = Vector3.one;
        MainArea2Item comp = newItem.GetComponent<MainArea2Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        if (isHint == false)
        {
            comp.Hint.transform.localScale = Vector3.zero;
        }
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        AllArealist2.Insert(id, comp);

        // Re-lays out the whole list bottom-up: the last element sits at the template and each
        // earlier one 78 lower. With Count 3: [2] at 0, [1] at -78, [0] at -156.
        int i = 0;
        for (int size = AllArealist2.Count - 1; size >= 0; size--)
        {
            AllArealist2[size].transform.localPosition = AllArea2Item.transform.localPosition - new Vector3(0f, y * i, 0f);
            i++;
        }

        if (playAni)
        {
            // Moves the full list's parent to y = 78*(Count+1) before the icon flies in. The menu
            // branch below assigns this parent again.
            AllArea2Item.transform.parent.localPosition = new Vector3(0f, (y * (AllArealist2.Count + 1)), 0f);

            newItem.transform.parent = Ruler;
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.parent = AllArea2Item.transform.parent;

            AniStep = 1;
            AniCircle = 2.0f;
            AniObject = newItem.gameObject;
            AniGoalFunction = buttonEvent;

            // Uses the same formula as the layout loop. With Count 3 and id 0 the goal is 78*2 =
            // 156 below the template, which is where that loop placed it before the start point
            // was moved to Ruler.
            AniGoalPostion = AllArea2Item.transform.localPosition - new Vector3(0f, (y * ((AllArealist2.Count - 1) - id)), 0f);

            // Area2 and Area3 icons never receive the effect after animating.
            AniShowEffect = false;

            AniInit();
        }

        // Recomputes id as the first position whose stored id is greater than index, which keeps
        // Arealist2 sorted. Equal ids go after existing ones. Example: stored ids [1, 4, 7] with
        // index 5 gives n = 2.
        if (isAlwaysShow)
        {
            // This local n hides the float field n used by Update.
            int n = 0;

            for (n = 0; n < Arealist2.Count; n++)
            {
                if (Arealist2[n].id > index)
                {
                    break;
                }
            }
            id = n;

            newItem = Instantiate(Area2Item) as GameObject;
            newItem.transform.parent = Area2Item.transform.parent;
            newItem.transform.localScale = Vector3.one;
            comp = newItem.GetComponent<MainArea2Item>();
            comp.Title.text = name;
            comp.Icon.spriteName = icon;
            comp.id = index;
            if (isHint == false)
            {
                comp.Hint.transform.localScale = Vector3.zero;
            }
            comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

            if (!string.IsNullOrEmpty(objectname))
            {
                comp.name = objectname;
            }

            Arealist2.Insert(id, comp);

            i = 0;
            for (int size = Arealist2.Count - 1; size >= 0; size--)
            {
                Arealist2[size].transform.localPosition = Area2Item.transform.localPosition - new Vector3(0f, y * i, 0f);
                i++;
            }
        }

        // If the menu is folded, the parents are first set to the folded layout and OpenMenu then
        // animates it open, so adding a button always ends with IsOpenMenu true. Otherwise the
        // open layout is applied directly.
        if (!IsOpenMenu)
        {
            Area2Item.transform.parent.localPosition = new Vector3(0f, (y * (Arealist2.Count + 1)), 0f);
            AllArea2Item.transform.parent.localPosition = Vector3.zero;
            OpenMenu();
        }
        else
        {
            Area2Item.transform.parent.localPosition = Vector3.zero;
            AllArea2Item.transform.parent.localPosition = new Vector3(0f, (y * (AllArealist2.Count + 1)), 0f);
        }

        // With animation, AniFinish sends this event instead.
        if (!playAni)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
        }
    }

    /// <summary>
    /// Horizontal version of AddItemToArea2 with 90-unit spacing and no Tag check. The layout runs
    /// leftward from the last element: with Count 3, [2] is at the template, [1] at +90 and [0] at
    /// +180.
    /// </summary>
    public void AddItemToArea3(int id, int index, string name, string icon, string objectname, string buttonEvent, bool isHint, bool isAlwaysShow, bool playAni = false)
    {
        int x = 90;

        GameObject newItem = Instantiate(AllArea3Item) as GameObject;
        newItem.transform.parent = AllArea3Item.transform.parent;
        newItem.transform.localScale = Vector3.one;
        MainArea3Item comp = newItem.GetComponent<MainArea3Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        if (isHint == false)
        {
            comp.Hint.transform.localScale = Vector3.zero;
        }
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        AllArealist3.Insert(id, comp);

        int i = 0;
        for (int size = AllArealist3.Count - 1; size >= 0; size--)
        {
            AllArealist3[size].transform.localPosition = AllArea3Item.transform.localPosition + new Vector3(x * i, 0f, 0f);
            i++;
        }

        // comp here is the AllArea3 clone, so this shifts the AllArea3 parent left by 90*(Count-1)
        // and then right by 80. Element 0 therefore always ends up 80 to the right of the template
        // (Count 3: parent at -100 and element 0 at +180) while new entries extend to the left.
        comp.transform.parent.localPosition = new Vector3(-(x * (AllArealist3.Count - 1)) + 80, -20,0);
        // The backing sprite is resized to fit: width = 90*Count + 70, so Count 3 gives 340.
        icon_bg.gameObject.SetActive(true);
        icon_bg.width = (int) (x * AllArealist3.Count + 70) ;

        if (playAni)
        {
            AllArea3Item.transform.parent.localPosition = new Vector3(-(x * (AllArealist3.Count - 1))+80, -20, 0);

            newItem.transform.parent = Ruler;
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.parent = AllArea3Item.transform.parent;

            AniStep = 1;
            AniCircle = 2.0f;
            AniObject = newItem.gameObject;
            AniGoalFunction = buttonEvent;

            // Goal slot measured the same way as the layout loop: with Count 3 and id 1 the goal
            // is template + 90.
            AniGoalPostion = AllArea3Item.transform.localPosition + new Vector3(x * ((AllArealist3.Count - 1) - id), 0f, 0f);

            AniShowEffect = false;

            AniInit();
        }

        if (isAlwaysShow)
        {
            int n = 0;

            for (n = 0; n < Arealist3.Count; n++)
            {
                if (Arealist3[n].id > index)
                {
                    break;
                }
            }
            id = n;

            newItem = Instantiate(Area3Item) as GameObject;
            newItem.transform.parent = Area3Item.transform.parent;
            newItem.transform.localScale = Vector3.one;
            comp = newItem.GetComponent<MainArea3Item>();
            comp.Title.text = name;
            comp.Icon.spriteName = icon;
            comp.id = index;
            if (isHint == false)
            {
                comp.Hint.transform.localScale = Vector3.zero;
            }
            comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

            if (!string.IsNullOrEmpty(objectname))
            {
                comp.name = objectname;
            }

            Arealist3.Insert(id, comp);

            i = 0;
            for (int size = Arealist3.Count - 1; size >= 0; size--)
            {
                Arealist3[size].transform.localPosition = Area3Item.transform.localPosition + new Vector3(x * i, 0f, 0f);
                i++;
            }

            // This value is replaced by one of the two branches below in any case.
            Area3Item.transform.parent.localPosition = Vector3.zero;
        }

        if (!IsOpenMenu)
        {
            // Folded layout: with Arealist3.Count 2 the Area3 parent starts at x = -270 before
            // OpenMenu tweens it to zero.
            Area3Item.transform.parent.localPosition = new Vector3((-x * (Arealist3.Count + 1)), 0, 0);
            AllArea3Item.transform.parent.localPosition = Vector3.zero;
            OpenMenu();
        }
        else
        {
            Area3Item.transform.parent.localPosition = Vector3.zero;
            AllArea3Item.transform.parent.localPosition = new Vector3(-(x * (AllArealist3.Count - 1))+80, -20, 0);
        }

        if (!playAni)
        {
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
        }
    }

    /// <summary>
    /// Setup variant of AddItemToArea2 with no animation and no menu transition. It sets IsOpenMenu
    /// to false on every call, records IsAlwayShow on both clones and always sends NewIcon
    /// immediately.
    /// </summary>
    public void InitItemToArea2(int id, int index, string name, string icon, string objectname, string buttonEvent, bool isHint, bool isAlwaysShow)
    {
        IsOpenMenu = false;
        int x = 78;

        GameObject newItem = Instantiate(AllArea2Item) as GameObject;
        newItem.transform.parent = AllArea2Item.transform.parent;
        newItem.transform.localScale = Vector3.one;
        MainArea2Item comp = newItem.GetComponent<MainArea2Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        comp.IsAlwayShow = isAlwaysShow;
        if (isHint == false)
        {
            comp.Hint.transform.localScale = Vector3.zero;
        }
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        AllArealist2.Insert(id, comp);

        int i = 0;
        for (int size = AllArealist2.Count - 1; size >= 0; size--)
        {
            AllArealist2[size].transform.localPosition = AllArea2Item.transform.localPosition - new Vector3(0f, x * i, 0f);
            i++;
        }

        if (isAlwaysShow)
        {
            int n = 0;

            for (n = 0; n < Arealist2.Count; n++)
            {
                if (Arealist2[n].id > index)
                {
                    break;
                }
            }
            id = n;

            newItem = Instantiate(Area2Item) as GameObject;
            newItem.transform.parent = Area2Item.transform.parent;
            newItem.transform.localScale = Vector3.one;
            comp = newItem.GetComponent<MainArea2Item>();
            comp.Title.text = name;
            comp.Icon.spriteName = icon;
            comp.id = index;
            comp.IsAlwayShow = isAlwaysShow;
            if (isHint == false)
            {
                comp.Hint.transform.localScale = Vector3.zero;
            }
            comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

            if (!string.IsNullOrEmpty(objectname))
            {
                comp.name = objectname;
            }

            Arealist2.Insert(id, comp);

            i = 0;
            for (int size = Arealist2.Count - 1; size >= 0; size--)
            {
                Arealist2[size].transform.localPosition = Area2Item.transform.localPosition - new Vector3(0f, x * i, 0f);
                i++;
            }

            // newItem's parent is Area2Item's parent; y = 78*(Count+1) matches the target that
            // OpenMenuComplete uses for the folded state.
            newItem.transform.parent.localPosition = new Vector3(0f, (x * (Arealist2.Count + 1)), 0f);
        }

        Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
    }

    /// <summary>
    /// Setup variant of AddItemToArea3. Unlike InitItemToArea2, it sets IsOpenMenu to true on every
    /// call.
    /// </summary>
    public void InitItemToArea3(int id, int index, string name, string icon, string objectname, string buttonEvent, bool isHint, bool isAlwaysShow)
    {
        IsOpenMenu = true;
        int x = 90;

        GameObject newItem = Instantiate(AllArea3Item) as GameObject;
        newItem.transform.parent = AllArea3Item.transform.parent;
        newItem.transform.localScale = Vector3.one;
        MainArea3Item comp = newItem.GetComponent<MainArea3Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        comp.IsAlwayShow = isAlwaysShow;
        if (isHint == false)
        {
            comp.Hint.transform.localScale = Vector3.zero;
        }
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        AllArealist3.Insert(id, comp);

        int i = 0;
        for (int size = AllArealist3.Count - 1; size >= 0; size--)
        {
            AllArealist3[size].transform.localPosition = AllArea3Item.transform.localPosition + new Vector3(x * i, 0f, 0f);
            i++;
        }
        // comp's parent is the AllArea3 parent, offset the same way as in AddItemToArea3 so that
        // element 0 stays 80 to the right of the template.
        comp.transform.parent.localPosition = new Vector3(-(x * (AllArealist3.Count - 1)) + 80, -20,0);

        if (AllArealist3.Count > 0)
        {
            icon_bg.gameObject.SetActive(true);
        }
        else
        {
            icon_bg.gameObject.SetActive(false);
        }
        // Width formula as in AddItemToArea3: 90 per button plus 70.
        icon_bg.width = (int)(x * AllArealist3.Count + 70);

        if (isAlwaysShow)
        {
            int n = 0;

            for (n = 0; n < Arealist3.Count; n++)
            {
                if (Arealist3[n].id > index)
                {
                    break;
                }
            }
            id = n;

            newItem = Instantiate(Area3Item) as GameObject;
            newItem.transform.parent = Area3Item.transform.parent;
            newItem.transform.localScale = Vector3.one;
            comp = newItem.GetComponent<MainArea3Item>();
            comp.Title.text = name;
            comp.Icon.spriteName = icon;
            comp.id = index;
            comp.IsAlwayShow = isAlwaysShow;
            if (isHint == false)
            {
                comp.Hint.transform.localScale = Vector3.zero;
            }
            comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

            if (!string.IsNullOrEmpty(objectname))
            {
                comp.name = objectname;
            }

            Arealist3.Insert(id, comp);

            i = 0;
            for (int size = Arealist3.Count - 1; size >= 0; size--)
            {
                Arealist3[size].transform.localPosition = Area3Item.transform.localPosition + new Vector3(x * i, 0f, 0f);
                i++;
            }

            // Places the Area3 parent at x = -90*(Count+1); with Count 1 that is -180.
            newItem.transform.parent.localPosition = new Vector3(-x * (Arealist3.Count + 1), 0, 0f);
        }

        Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
    }

    /// <summary>
    /// Shows or hides the badge for one Tag. "friend" and "chat" toggle fixed objects; "friend"
    /// breaks instead of returning, so it then also searches the lists. "activities" hides the
    /// badge and switches the effect instead. Other tags are searched in the order Area1, Area2
    /// then AllArea2, Area3 then AllArea3, Area4, Area5, and only the first match in each list
    /// changes.
    /// </summary>
    public void SetAreaHint(string buttonEvent, bool isShow)
    {
        // Set when an always-shown list matches. The search then stops after the paired full list,
        // even if that list has no match, and never reaches later areas.
        bool isSetAreaHint = false;
        switch (buttonEvent)
        {
            case "friend":
                if (isShow == true)
                {
                    FriendHint.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    FriendHint.transform.localScale = Vector3.zero;
                }
                break;

            case "chat":
                if (isShow == true)
                {
                    ChatHint.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    ChatHint.transform.localScale = Vector3.zero;
                }
                return;

            case "activities":

                // Each matching Area1 button has its badge hidden, and AddEffect/RemoveEffect
                // toggle the effect instead; those calls resolve the Tag through GetItemObject,
                // which acts on the first match it finds.
                for (int i = 0, size = Arealist1.Count; i < size; i++)
                {
                    if (Arealist1[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
                    {
                        Arealist1[i].GetComponent<MainArea1Item>().Hint.localScale = Vector3.zero;

                        if (isShow)
                        {
                            Instance.AddEffect(buttonEvent);
                        }
                        else
                        {
                            Instance.RemoveEffect(buttonEvent);
                        }
                    }
                }
                return;

            default:
                break;
        }

        // Area1 tags are expected to be unique (AddItemToArea1 rejects duplicates), so the method
        // returns on the first hit.
        for (int i = 0, size = Arealist1.Count; i < size; i++)
        {
            if (Arealist1[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    Arealist1[i].GetComponent<MainArea1Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    Arealist1[i].GetComponent<MainArea1Item>().Hint.localScale = Vector3.zero;
                }
                return;
            }
        }

        for (int i = 0, size = Arealist2.Count; i < size; i++)
        {
            if (Arealist2[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    Arealist2[i].GetComponent<MainArea2Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    Arealist2[i].GetComponent<MainArea2Item>().Hint.localScale = Vector3.zero;
                }

                isSetAreaHint = true;
                break;
            }
        }

        // AllArealist2 usually holds the same Tag as Arealist2, so both copies get the same badge
        // state before returning.
        for (int i = 0, size = AllArealist2.Count; i < size; i++)
        {
            if (AllArealist2[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    AllArealist2[i].GetComponent<MainArea2Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    AllArealist2[i].GetComponent<MainArea2Item>().Hint.localScale = Vector3.zero;
                }

                return;
            }
        }

        if (isSetAreaHint)
        {
            return;
        }

        for (int i = 0, size = Arealist3.Count; i < size; i++)
        {
            if (Arealist3[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    Arealist3[i].GetComponent<MainArea3Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    Arealist3[i].GetComponent<MainArea3Item>().Hint.localScale = Vector3.zero;
                }

                isSetAreaHint = true;
                break;
            }
        }

        for (int i = 0, size = AllArealist3.Count; i < size; i++)
        {
            if (AllArealist3[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    AllArealist3[i].GetComponent<MainArea3Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    AllArealist3[i].GetComponent<MainArea3Item>().Hint.localScale = Vector3.zero;
                }

                return;
            }
        }

        if (isSetAreaHint)
        {
            return;
        }

        for (int i = 0, size = Arealist4.Count; i < size; i++)
        {
            if (Arealist4[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    Arealist4[i].GetComponent<MainArea4Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    Arealist4[i].GetComponent<MainArea4Item>().Hint.localScale = Vector3.zero;
                }
                return;
            }
        }

        for (int i = 0, size = Arealist5.Count; i < size; i++)
        {
            if (Arealist5[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                if (isShow == true)
                {
                    Arealist5[i].GetComponent<MainArea5Item>().Hint.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    Arealist5[i].GetComponent<MainArea5Item>().Hint.localScale = Vector3.zero;
                }
                return;
            }
        }
    }

    /// <summary>
    /// Horizontal row spaced 100 apart with no animation. A duplicate Tag only re-sends NewIcon.
    /// Example with id 1: the new item goes to template.x - 100, and items at old slots 1 and up
    /// shift one slot left.
    /// </summary>
    public void AddItemToArea4(int id, int index, string name, string icon, string objectname, string buttonEvent, bool showEffect, bool isHint, int state)
    {
        for (int i = 0, size = Arealist4.Count; i < size; i++)
        {
            if (Arealist4[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
                return;
            }
        }

        GameObject item = Instantiate(Area4Item) as GameObject;
        item.transform.parent = Area4Item.transform.parent;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Area4Item.transform.localPosition - new Vector3(100 * id, 0f, 0f);
        for (int i = id, size = Arealist4.Count; i < size; i++)
        {
            Arealist4[i].transform.localPosition = Area4Item.transform.localPosition - new Vector3(100 * (i + 1), 0f, 0f);
        }
        MainArea4Item comp = item.GetComponent<MainArea4Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        if (state > 0)
        {
            comp.Hint.localScale = Vector3.zero;
        }
        else
        {
            if (isHint == false)
            {
                comp.Hint.localScale = Vector3.zero;
            }
        }

        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        Arealist4.Insert(id, comp);

        // The effect is attached after the Insert, so it goes on the new clone rather than the
        // template.
        if (state > 0 && isHint)
        {
            InitEffect(item);
        }

        Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
    }

    /// <summary>
    /// Same logic as AddItemToArea4, applied to the Area5 template and list.
    /// </summary>
    public void AddItemToArea5(int id, int index, string name, string icon, string objectname, string buttonEvent, bool showEffect, bool isHint, int state)
    {
        for (int i = 0, size = Arealist5.Count; i < size; i++)
        {
            if (Arealist5[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
                return;
            }
        }

        GameObject item = Instantiate(Area5Item) as GameObject;
        item.transform.parent = Area5Item.transform.parent;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Area5Item.transform.localPosition - new Vector3(100 * id, 0f, 0f);
        for (int i = id, size = Arealist5.Count; i < size; i++)
        {
            Arealist5[i].transform.localPosition = Area5Item.transform.localPosition - new Vector3(100 * (i + 1), 0f, 0f);
        }
        MainArea5Item comp = item.GetComponent<MainArea5Item>();
        comp.Title.text = name;
        comp.Icon.spriteName = icon;
        comp.id = index;
        comp.GetComponent<NGUIButtonEvent>().Tag = buttonEvent;

        if (state > 0)
        {
            comp.Hint.localScale = Vector3.zero;
        }
        else
        {
            if (isHint == false)
            {
                comp.Hint.localScale = Vector3.zero;
            }
        }

        if (!string.IsNullOrEmpty(objectname))
        {
            comp.name = objectname;
        }

        Arealist5.Insert(id, comp);

        if (state > 0 && isHint)
        {
            InitEffect(item);
        }

        Seed.App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", buttonEvent);
    }

    /// <summary>
    /// Removes the first button with this Tag from Area1, Area4 or Area5, searched in that order.
    /// Area2 and Area3 buttons are not handled here, and an unknown Tag does nothing.
    /// </summary>
    public void RemoveMenu(string buttonEvent)
    {
        for (int i = 0, size = Arealist1.Count; i < size; i++)
        {
            if (Arealist1[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                // Walks from the end so that each item copies its predecessor's position before
                // that predecessor moves. Walking forward would copy one position down the whole
                // chain. The removed slot's position passes to the item after it.
                for (int j = size - 1; j > i; j--)
                {
                    Arealist1[j].transform.localPosition = Arealist1[j - 1].transform.localPosition;
                }
                // Destroy takes effect at the end of the frame; RemoveAt drops the list entry
                // immediately, so later lookups no longer see it.
                Destroy(Arealist1[i].gameObject);
                Arealist1.RemoveAt(i);
                return;
            }
        }

        for (int i = 0, size = Arealist4.Count; i < size; i++)
        {
            if (Arealist4[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                for (int j = size - 1; j > i; j--)
                {
                    Arealist4[j].transform.localPosition = Arealist4[j - 1].transform.localPosition;
                }
                Destroy(Arealist4[i].gameObject);
                Arealist4.RemoveAt(i);
                return;
            }
        }

        for (int i = 0, size = Arealist5.Count; i < size; i++)
        {
            if (Arealist5[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                for (int j = size - 1; j > i; j--)
                {
                    Arealist5[j].transform.localPosition = Arealist5[j - 1].transform.localPosition;
                }
                Destroy(Arealist5[i].gameObject);
                Arealist5.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// First stage of opening: over 0.15 s the Area2 and Area3 parents move to zero, and the Area2
    /// tween then calls CloseMenuComplete for the second stage. Nothing happens if IsOpenMenu is
    /// already true, but the flag stays false during the first stage.
    /// </summary>
    public void OpenMenu()
    {
        if (IsOpenMenu)
        {
            return;
        }

        float time = 0.15f;
        iTween.MoveTo(Area2Item.transform.parent.gameObject, iTween.Hash("position", new Vector3(0, 0f, 0f), "time", time, "islocal", true, "oncomplete", "CloseMenuComplete", "oncompletetarget", this.gameObject));
        iTween.MoveTo(Area3Item.transform.parent.gameObject, iTween.Hash("position", new Vector3(0, 0f, 0f), "time", time, "islocal", true));
    }

    /// <summary>
    /// Second stage after OpenMenu; it sets IsOpenMenu to true. Over 0.5 s the AllArea2 parent
    /// moves up to 78*(Count+1) and the AllArea3 parent left to -78*(Count+1), so Area3 uses 78
    /// here rather than the 90 used elsewhere (Count 3 gives -312). The menu icon rotates to z 0.
    /// </summary>
    private void CloseMenuComplete()
    {
        float time = 0.5f;
        int foldPosY = 78;
        Vector3 pos = new Vector3(0f, (foldPosY * (AllArealist2.Count + 1)), 0f);
        iTween.MoveTo(AllArea2Item.transform.parent.gameObject, iTween.Hash("position", pos, "time", time, "islocal", true));
        Vector3 pos2 = new Vector3(-(foldPosY * (AllArealist3.Count + 1)), 0, 0f);
        iTween.MoveTo(AllArea3Item.transform.parent.gameObject, iTween.Hash("position", pos2, "time", time, "islocal", true));
        iTween.RotateTo(showMenuIcon.gameObject, iTween.Hash("rotation", new Vector3(showMenuIcon.gameObject.transform.localEulerAngles.x, showMenuIcon.gameObject.transform.localEulerAngles.y, 0), "time", time, "easetype", iTween.EaseType.linear));
        IsOpenMenu = true;
    }

    /// <summary>
    /// First stage of closing: the AllArea2 and AllArea3 parents move to zero over 0.15 s, and the
    /// AllArea2 tween then calls OpenMenuComplete. Nothing happens if IsOpenMenu is already false.
    /// </summary>
    public void CloseMenu()
    {
        if (!IsOpenMenu)
        {
            return;
        }

        float time = 0.15f;
        iTween.MoveTo(AllArea2Item.transform.parent.gameObject, iTween.Hash("position", new Vector3(0, 0f, 0f), "time", time, "islocal", true, "oncomplete", "OpenMenuComplete", "oncompletetarget", this.gameObject));
        iTween.MoveTo(AllArea3Item.transform.parent.gameObject, iTween.Hash("position", new Vector3(0, 0f, 0f), "time", time, "islocal", true));
    }

    /// <summary>
    /// Second stage after CloseMenu: the Area2 and Area3 parents move out by 78*(Count+1) on their
    /// axes, IsOpenMenu becomes false, and the menu icon rotates to z -90.
    /// </summary>
    private void OpenMenuComplete()
    {
        float time = 0.5f;
        int foldPosY = 78;
        Vector3 pos = new Vector3(0f, (foldPosY * (Arealist2.Count + 1)), 0f);
        iTween.MoveTo(Area2Item.transform.parent.gameObject, iTween.Hash("position", pos, "time", time, "islocal", true));
        Vector3 pos2 = new Vector3(-(foldPosY * (Arealist3.Count + 1)), 0, 0f);
        iTween.MoveTo(Area3Item.transform.parent.gameObject, iTween.Hash("position", pos2, "time", time, "islocal", true));
        IsOpenMenu = false;
        iTween.RotateTo(showMenuIcon.gameObject, iTween.Hash("rotation", new Vector3(showMenuIcon.gameObject.transform.localEulerAngles.x, showMenuIcon.gameObject.transform.localEulerAngles.y, -90), "time", time, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Returns the first button with this Tag from Area1, then from AllArealist3 when the menu is
    /// open or Arealist3 when it is folded, then Area4 and Area5. Area2 buttons are never returned,
    /// and null means no match. The null checks rely on Unity's == treating destroyed objects as
    /// null.
    /// </summary>
    public GameObject GetItemObject(string buttonEvent)
    {
        for (int i = 0, size = Arealist1.Count; i < size; i++)
        {
            if (Arealist1[i] != null && Arealist1[i].GetComponent<NGUIButtonEvent>() != null && Arealist1[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                return Arealist1[i].gameObject;
            }
        }

        if (IsOpenMenu)
        {
            for (int i = 0, size = AllArealist3.Count; i < size; i++)
            {
                if (AllArealist3[i] != null && AllArealist3[i].GetComponent<NGUIButtonEvent>() != null && AllArealist3[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
                {
                    return AllArealist3[i].gameObject;
                }
            }
        }
        else
        {
            for (int i = 0, size = Arealist3.Count; i < size; i++)
            {
                if (Arealist3[i] != null && Arealist3[i].GetComponent<NGUIButtonEvent>() != null && Arealist3[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
                {
                    return Arealist3[i].gameObject;
                }
            }
        }

        for (int i = 0, size = Arealist4.Count; i < size; i++)
        {
            if (Arealist4[i] != null && Arealist4[i].GetComponent<NGUIButtonEvent>() != null && Arealist4[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                return Arealist4[i].gameObject;
            }
        }

        for (int i = 0, size = Arealist5.Count; i < size; i++)
        {
            if (Arealist5[i] != null && Arealist5[i].GetComponent<NGUIButtonEvent>() != null && Arealist5[i].GetComponent<NGUIButtonEvent>().Tag == buttonEvent)
            {
                return Arealist5[i].gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// The fixed name "fx_ui_tishi" is how AddEffect and RemoveEffect find the effect later. The x
    /// scale of -1 mirrors it horizontally. The method does not check for an existing effect, so
    /// repeated direct calls stack copies.
    /// </summary>
    private void InitEffect(GameObject obj)
    {
        GameObject effect = Instantiate(ActiveEffect) as GameObject;
        effect.name = "fx_ui_tishi";
        effect.transform.parent = obj.transform;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = new Vector3(-1, 1, 1);
        effect.SetActive(true);
    }

    /// <summary>
    /// Returns true only when it attaches a new effect; it returns false when the Tag is not found
    /// or the button already has a child with that name.
    /// </summary>
    public bool AddEffect(string buttonEvent)
    {
        GameObject itemObj = GetItemObject(buttonEvent);
        if (itemObj != null && itemObj.transform.FindChild("fx_ui_tishi") == null)
        {
            InitEffect(itemObj);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Destroys one child named "fx_ui_tishi" and returns true; it returns false when the Tag or
    /// the effect is missing.
    /// </summary>
    public bool RemoveEffect(string buttonEvent)
    {
        GameObject itemObj = GetItemObject(buttonEvent);
        if (itemObj != null)
        {
            Transform obj = itemObj.transform.FindChild("fx_ui_tishi");
            if (obj != null)
            {
                Destroy(obj.gameObject);
                return true;
            }
        }
        return false;
    }

    /*============================================================================*/

    public void AddIndependentItem(string function, string icon, string title, string descrption, int countdown)
    {
        // A Function already in the list is ignored. The position comes from the current count, so
        // the third item (total 2) sits 170 units left of the template.
        for (int i = 0, size = independentList.Count; i < size; i++)
        {
            if (function == independentList[i].Function)
            {
                return;
            }
        }

        int total = independentList.Count;
        GameObject item = Instantiate(IndependentItem) as GameObject;
        item.transform.parent = IndependentItem.transform.parent;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = IndependentItem.transform.localPosition - new Vector3(85 * total, 0, 0);

        MainIndependentItem comp = item.GetComponent<MainIndependentItem>();
        comp.Function = function;
        comp.Icon.spriteName = icon;
        comp.Title.text = title; ;
        comp.Description.text = descrption;
        comp.Button.Tag = function;
        comp.CountDown = countdown;

        independentList.Add(comp);
    }

    /// <summary>
    /// Removes the first item with this Function and shifts every later one 85 to the right to
    /// close the gap. The loop bound is read after RemoveAt, so it covers exactly the items that
    /// came after.
    /// </summary>
    public void RemoveIndependentItem(string function)
    {
        for (int i = 0, size = independentList.Count; i < size; i++)
        {
            if (function == independentList[i].Function)
            {
                Destroy(independentList[i].gameObject);
                independentList.RemoveAt(i);

                for (int j = i, n = independentList.Count; j < n; j++)
                {
                    independentList[j].transform.localPosition += new Vector3(85, 0, 0);
                }

                break;
            }
        }
    }

    /// <summary>
    /// The given text goes into the Description label; Title is left unchanged.
    /// </summary>
    public void SetIndependentTitle(string function, string title)
    {
        for (int i = 0, size = independentList.Count; i < size; i++)
        {
            if (function == independentList[i].Function)
            {
                independentList[i].Description.text = title;
                break;
            }
        }
    }

    /// <summary>
    /// Only the first item with this Function is updated; an unknown Function does nothing.
    /// </summary>
    public void SetIndependentTime(string function, int seconds)
    {
        for (int i = 0, size = independentList.Count; i < size; i++)
        {
            if (function == independentList[i].Function)
            {
                independentList[i].CountDown = seconds;
                break;
            }
        }
    }

    /*============================================================================*/
    public Transform secretShopTran;
    /// <summary>
    /// Shown or hidden by SetSecretShow through its scale.
    /// </summary>
    public UISprite secretShopIcon;
    public UILabel secretShopName;
    public UILabel secretShopTime;

    /// <summary>
    /// Backing sprite behind the full Area3 row; the Area3 methods set its width to 90 per button
    /// plus 70.
    /// </summary>
    public UISprite icon_bg;

    /// <summary>
    /// Hides through zero scale rather than SetActive, so the object stays active.
    /// </summary>
    public void SetSecretShow(bool isShow)
    {
        if (isShow)
        {
            secretShopTran.localScale = Vector3.one;
        }
        else
        {
            secretShopTran.localScale = Vector3.zero;
        }
    }

    /*============================================================================*/
    //MainCityChat
    public void AddChatMessage(string channel, string vip, string msg)
    {
        // Appends one chat line. The grid receives the clone at a vertical offset of -(height +
        // 5), and then the panel scrolls to it.
        GameObject item = Instantiate(chatMessage.gameObject) as GameObject;
        item.transform.localScale = Vector3.one;

        ChatMessage obj = (ChatMessage)item.GetComponent<ChatMessage>();
        obj.SetInfo(channel, vip, msg);

        grid.addItemWithWidthAndHeight(item.transform, 0, -(obj.height + 5));
        grid.RepositionNew();

        // While the scrollbar is fully transparent, its colliders are switched off so it cannot be
        // dragged.
        if (scrBar.alpha == 0)
        {
            BoxCollider[] objs = scrBar.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider col in objs)
            {
                col.enabled = false;
            }
        }

        // The clip centre moves to the new line's y minus 2 and the panel moves up by the same
        // amount, so the window stays fixed on screen while the content scrolls. A line at y -120
        // gives a clip y of -122 and a panel y of 122.
        Vector4 originclip = grid.gameObject.transform.parent.GetComponent<UIPanel>().clipRange;
        grid.gameObject.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(originclip.x, item.transform.localPosition.y - 2f, originclip.z, originclip.w);
        grid.gameObject.transform.parent.localPosition = new Vector3(grid.gameObject.transform.parent.localPosition.x, -(item.transform.localPosition.y - 2f), grid.gameObject.transform.parent.localPosition.z);

        scrBar.value = 0;

        // Each new message removes any click and press handlers attached to chatBtn through
        // UIEventListener.
        UIEventListener.Get(chatBtn).onClick = null;
        UIEventListener.Get(chatBtn).onPress = null;
    }
    /*============================================================================*/
    public GameObject topFuncsGo;
    public GameObject taskGo;
    public GameObject chatWindow;
    public GameObject eventIcon;
    public GameObject funcArrow;
    public GameObject taskArrow;
    /// <summary>
    /// isMove is shared by HideFuncs and HideTasks, so while either slide is running both calls are
    /// ignored until its OnComplete callback clears the flag.
    /// </summary>
    bool isFuncsHide = false;
    bool isTaskHide = false;
    bool isMove = false;

    public Transform menuSeting;
    public Transform showShop;
    public Transform showTreasure;

    /// <summary>
    /// Restores the top functions only if they are hidden; HideFuncs toggles them back.
    /// </summary>
    public void RestFuncs()
    {
        if (isFuncsHide)
        {
            HideFuncs();
        }
    }

    /// <summary>
    /// Toggles the top function bar. Hiding moves it to (50,50), fades it and the event icon to 0
    /// in 0.1 s, drops the event icon to (-10,-100), turns the arrow 180° and raises the chat
    /// window to y 100. Showing reverses this with a 0.4 s fade. isFuncsHide flips only in
    /// OnCompleteHideFuncs, after the 0.2 s move.
    /// </summary>
    public void HideFuncs()
    {
        if (isMove)
        {
            return;
        }

        Vector3 eventPos = Vector3.zero;
        Vector3 funcArrowAngle = Vector3.zero;
        Vector3 chatTarget = Vector3.zero;
        Vector3 arrowTarget = Vector3.zero;
        float value = 1;
        if (isFuncsHide)
        {
            eventPos = new Vector3(-50, 50, 0);
            arrowTarget = new Vector3(-10, 0, 0);
            chatTarget = new Vector3(-161f, -150f, 0f);
            value = 1;
        }
        else
        {
            eventPos = new Vector3(50, 50, 0);
            arrowTarget = new Vector3(-10, -100, 0);
            funcArrowAngle = new Vector3(0f, 0f, 180f);
            value = 0;
            chatTarget = new Vector3(-161f, 100f, 0f);
        }

        // Only this tween names an oncomplete callback, so the state change follows the topFuncsGo
        // move.
        iTween.MoveTo(topFuncsGo, iTween.Hash("position", eventPos, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "OnCompleteHideFuncs", "oncompletetarget", this.gameObject));
        if (isFuncsHide)
        {
            TweenAlpha.Begin(topFuncsGo, 0.4f, value);

            TweenAlpha.Begin(eventIcon, 0.4f, value);
        }
        else
        {
            TweenAlpha.Begin(topFuncsGo, 0.1f, value);

            TweenAlpha.Begin(eventIcon, 0.1f, value);
        }
        iTween.MoveTo(eventIcon, iTween.Hash("position", arrowTarget, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject));
        iTween.RotateTo(funcArrow, iTween.Hash("rotation", funcArrowAngle, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(chatWindow, iTween.Hash("position", chatTarget, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject));

        isMove = true;
    }

    /// <summary>
    /// Called by name from iTween when the top-bar move ends.
    /// </summary>
    public void OnCompleteHideFuncs()
    {
        isMove = false;
        isFuncsHide = !isFuncsHide;
    }


    /// <summary>
    /// Toggles the task panel: hiding moves it to (0,-35), fades it to 0 in 0.1 s and turns the
    /// arrow 180°; showing returns it to (-165,-35) with a 0.4 s fade. isTaskHide flips in
    /// OnCompleteHideTasks.
    /// </summary>
    public void HideTasks()
    {
        if (isMove)
        {
            return;
        }

        Vector3 taskPos = Vector3.zero;
        Vector3 taskArrowAngle = Vector3.zero;
        float value = 1;

        if (isTaskHide)
        {
            taskPos = new Vector3(-165, -35, 0);
            value = 1;
        }
        else
        {
            taskPos = new Vector3(0, -35, 0);
            taskArrowAngle = new Vector3(0f, 0f, 180f);
            value = 0;
        }

        iTween.MoveTo(taskGo, iTween.Hash("position", taskPos, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "OnCompleteHideTasks", "oncompletetarget", this.gameObject));

        if (isTaskHide)
        {
            TweenAlpha.Begin(taskGo, 0.4f, value);
        }
        else
        {
            TweenAlpha.Begin(taskGo, 0.1f, value);
        }

        iTween.RotateTo(taskArrow, iTween.Hash("rotation", taskArrowAngle, "time", 0.2f, "easetype", iTween.EaseType.linear));
        isMove = true;
    }

    public void ShowWantedIcon(bool show)
    {
    }
    /// <summary>
    /// Called by name from iTween when the task-panel move ends.
    /// </summary>
    public void OnCompleteHideTasks()
    {
        isMove = false;
        isTaskHide = !isTaskHide;
    }
    /*============================================================================*/





    public GameObject chatBgRed;
    public GameObject ChatBgBlue;
    public UIScrollBar scrBar;

    /// <summary>
    /// 1 shows the red background and 3 the blue one; any other value leaves both unchanged.
    /// </summary>
    public void ChangeChat(int curbg)
    {

        if (curbg == 1)
        {
            chatBgRed.transform.localScale = Vector3.one;
            ChatBgBlue.transform.localScale = Vector3.zero;
        }
        else if (curbg == 3)
        {
            chatBgRed.transform.localScale = Vector3.zero;
            ChatBgBlue.transform.localScale = Vector3.one;
        }
    }

    public Transform mailHint;
    public Transform settingHint;
    public Transform taskHint;
    public Transform targetHint;

    /// <summary>
    /// /////////////////////////////////////////////////////主显示栏添加时装图标/////////////////////////////////////
    /// </summary>
    public GameObject fashionIcon;
    public GameObject counterpartIcon;
    public void showFashionIcon(bool show)
    {
        fashionIcon.SetActive(show);
    }

    /// <summary>
    /// 翅膀领取
    /// </summary>
    public Transform wingTra;
	/// <summary>
	/// wingTra is shown or hidden with SetActive.
	/// </summary>
	public void showWingIcon(bool show)
    {
        wingTra.gameObject.SetActive(show);
    }

    public Transform homedLandTra;
    /// <summary>
    /// The y position depends on whether activityTra is active: 374 when it is, 280 when it is not.
    /// Each call with show true adds 100 to activityBg.width; calls with false leave the width
    /// unchanged.
    /// </summary>
    public void showHomeLandIcon(bool show)
    {
        homedLandTra.gameObject.SetActive(show);
        if (activityTra.gameObject.activeSelf)
        {
            homedLandTra.localPosition = new Vector3(-50f, 374f, 0f);
        }
        else
        {
            homedLandTra.localPosition = new Vector3(-50f, 280f, 0f);

        }

        if (show)
        {
            activityBg.width += 100;
        }
    }
    public UISprite activityBg;
    public Transform activityTra;
    /// <summary>
    /// Each call with show true adds 100 to activityBg.width, the same background that
    /// showHomeLandIcon widens.
    /// </summary>
    public void ShowCounterpartIcon(bool show)
    {
        activityTra.gameObject.SetActive(show);
        if (show)
        {
            activityBg.width += 100;
        }
    }

    public DynamicTexture dynamicActivityIcon;
    public GameObject normalActivityIcon;
    public List<GameObject> activityTips;
    /// <summary>
    /// The dynamic icon and every activity tip are turned on or off together.
    /// </summary>
    public void showDynamicActivityIcon(bool show)
    {
        dynamicActivityIcon.gameObject.SetActive(show);
        foreach (GameObject go in activityTips)
        {
            go.SetActive(show);
        }
    }
    public GameObject chatBtn;
    public GameObject helpButton;
    public UILabel helpNum;
    public bool buttonHelpShow = false;
    /// <summary>
    /// buttonHelpMoving is true during the slide-in tween; isMoveBanner and isHideBanner track the
    /// banner in the same way isMove and isFuncsHide track the top bar.
    /// </summary>
    private bool buttonHelpMoving = false;
    private bool isMoveBanner = false;
    private bool isHideBanner = false;
    /// <summary>
    /// Both show and hide calls are ignored while the slide-in tween is running. Showing slides the
    /// button to (-55,0) over 1.5 s with an elastic ease; SetUpdate(false) makes the tween follow
    /// scaled game time. Hiding is immediate and puts the button back at (110,0), where the next
    /// slide-in starts.
    /// </summary>
    public void showHelpButton(bool show)
    {
        if (buttonHelpMoving)
        {
            return;
        }
        if (show)
        {
            buttonHelpMoving = true;
            buttonHelpShow = true;
            helpButton.SetActive(true);
            helpButton.transform.DOLocalMove(new Vector3(-55, 0, 0), 1.5f).SetUpdate(false).SetEase(Ease.InOutElastic).OnComplete(buttonHelpMoveFinish);
        }
        else
        {
            buttonHelpShow = false;
            helpButton.SetActive(false);
            helpButton.transform.localPosition = new Vector3(110, 0, 0);
        }
    }

    /// <summary>
    /// Number shown on the help button; setHelpCount caps it at 30.
    /// </summary>
    private int helpCount = 0;
    /// <summary>
    /// With clear the count resets to 0 and the button hides. Otherwise offset is added with an
    /// upper cap of 30 only (25 + 10 gives 30). The label is updated even if showHelpButton ignores
    /// the call because a slide is still running.
    /// </summary>
    public void setHelpCount(int offset, bool clear = false)
    {
        if (clear)
        {
            helpCount = 0;
            showHelpButton(false);
        }
        else
        {
            helpCount += offset;
            if (helpCount > 30)
            {
                helpCount = 30;
            }
            helpNum.text = helpCount.ToString();
            showHelpButton(true);
        }
    }

    /// <summary>
    /// DOTween callback that allows showHelpButton to run again.
    /// </summary>
    public void buttonHelpMoveFinish()
    {
        buttonHelpMoving = false;
    }
    public Transform taskLabel;

    public BannerControl bannerCtr;
    public GameObject cityBanner;
    public GameObject bannerArrow;
    /// <summary>
    /// Toggles the banner over 0.2 s: from shown it moves to (-285,-300) with the arrow at
    /// (0,180,-180), and from hidden it returns to (0,-300) with the arrow at (0,0,-180).
    /// isMoveBanner is separate from isMove, so the banner can move at the same time as the other
    /// panels.
    /// </summary>
    public void HideBanner()
    {
        if (isMoveBanner)
        {
            return;
        }

        Vector3 eventPos = new Vector3(-285, -300, 0);
        Vector3 bannerArrowTarget = new Vector3(0f, 180f, -180f);

        if (isHideBanner)
        {
            eventPos = new Vector3(0, -300, 0);
            bannerArrowTarget = new Vector3(0f, 0f, -180f);
        }

        iTween.MoveTo(cityBanner, iTween.Hash("position", eventPos, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "OnCompleteHideBanner", "oncompletetarget", this.gameObject));
        iTween.RotateTo(bannerArrow, iTween.Hash("rotation", bannerArrowTarget, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        isMoveBanner = true;
    }

    /// <summary>
    /// Called by name from iTween when the banner move ends; only then does isHideBanner flip.
    /// </summary>
    public void OnCompleteHideBanner()
    {
        isMoveBanner = false;
        isHideBanner = !isHideBanner;
    }

    public GameObject joystick;//摇杆
    public Transform setHint;//hint
    public UISprite rechargeHintBg;
}
