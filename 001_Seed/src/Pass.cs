/*
 * Builds and drives a horizontally scrollable map of stage nodes and reward boxes. Awake stretches
 * layout values from a 1136x640 base to the current screen. Init then clones one node per stage
 * and per box, links them with line sprites in the order stage 0, box 0, stage 1, box 1, and
 * places the selection marker. While Init runs, PassMapItem.SetPass and SetBox write curPassItem
 * and curBoxItem back through the static Instance, so Awake must have run first. ShowReward opens
 * the current box and plays a three-step chain of iTween moves before revealing the reward items.
 * Drag events from map nodes and colliders reach OnDrag.
 */
using UnityEngine;
using System.Collections.Generic;
using Seed;

/// <summary>
/// 关卡
/// </summary>
public class Pass : MonoBehaviour {

    public UILabel resLab;
    public Transform freeResetButton;
    public Transform payResetButton;
    public Transform CantResetButton;
    public UILabel resetLab;
    public Transform bgTra;

    public Transform resetTipTra;
    public UILabel resetPriceLab;

    public Transform passInfoTra;
    public PassInfo passInfo;

    public Transform rewardTra;
    public Transform rewardBoxTra;
    public GameObject closeBoxObj;
    public GameObject openBoxObj;
    public Transform rewardItemTra;
    public Transform itemsTra;
    public GameObject rewardItem;
    public Transform getRewardButton;

    public Transform mapBaseTra;
    public GameObject copyItem;
    public GameObject copyLine;
    public Transform selectFlag;
    public Transform itemParentTra;
    public UIRoot root;

    /// <summary>
    /// Ratios of the screen-derived UI size to bgDefaultSize, set in Awake; every design-space
    /// position and the right pan limit are multiplied by them.
    /// </summary>
    private float itemActiveWidthSize;
    private float itemActiveHeightSize;

    private int copyItemSpace = 130;//开启宝箱后道具项的间距
    /// <summary>
    /// Pan limits for mapBaseTra: the left limit is x = 0, and after Awake the right limit is -428
    /// times the width ratio.
    /// </summary>
    private Vector3 mapLeftPos = new Vector3(0f, 0f, 0f);
    private Vector3 mapRightPos = new Vector3(-428f, 0f, 0f);
    private Vector2 bgDefaultSize = new Vector2(1136f, 640f);

    /// <summary>
    /// Clones made by the last Init call; the next Init destroys them before building new ones.
    /// </summary>
    private List<GameObject> passObjList = new List<GameObject>();
    private List<GameObject> boxObjList = new List<GameObject>();
    private List<GameObject> lineObjList = new List<GameObject>();

    /// <summary>
    /// Set by PassMapItem.SetPass and SetBox while Init builds nodes; with several selectable
    /// entries, the last one in list order wins.
    /// </summary>
    [HideInInspector]
    public PassMapItem curPassItem;//当前选中点击了的点位
    [HideInInspector]
    public PassMapItem curBoxItem;

    /// <summary>
    /// When false, OnDrag ignores input and the map stays where it is.
    /// </summary>
    public bool CanDrag = true;

    public static Pass Instance = null;

    void Awake() {
        Instance = this;
        // The templates stay in the scene at zero scale as hidden clone sources; Init and
        // ShowReward give each clone a scale of one.
        copyItem.transform.localScale = Vector3.zero;
        copyLine.transform.localScale = Vector3.zero;
        rewardItem.transform.localScale = Vector3.zero;
        selectFlag.localScale = Vector3.zero;

        // Width the UIRoot covers at its fixed activeHeight for this aspect ratio. Example, with
        // CameraSize 1 and activeHeight 640: a 1920x1080 screen gives 1920 * 640 / 1080 ≈ 1137.8,
        // so the width ratio is about 1.0016 and the height ratio is 1.
        float rootActWidth = Screen.width * ((float)root.activeHeight / (float)Screen.height);
        float rootActHeight = root.activeHeight;

        rootActWidth *= App.game.guiMgr.CameraSize;
        rootActHeight *= App.game.guiMgr.CameraSize;

        itemActiveWidthSize = rootActWidth / bgDefaultSize.x;
        itemActiveHeightSize = rootActHeight / bgDefaultSize.y;

        // Positions set in the scene are treated as design values and rescaled in place here, as
        // are the background's scale and position below.
        itemParentTra.transform.localPosition = new Vector3(itemParentTra.transform.localPosition.x * itemActiveWidthSize, itemParentTra.transform.localPosition.y * itemActiveHeightSize, 0f);
        mapRightPos = new Vector3(mapRightPos.x * itemActiveWidthSize, 0f, 0f);
        bgTra.localScale = new Vector3(itemActiveWidthSize, itemActiveHeightSize, 1f);
        bgTra.localPosition = new Vector3(bgTra.localPosition.x * itemActiveWidthSize, bgTra.localPosition.y * itemActiveHeightSize, 0f);
    }

    public void Init(int resNumb, int resetState, string resetString, List<PassUIInfo.MapItem> passList, List<PassUIInfo.MapItem> boxList) {

        // Cleared first so that only nodes created in this call can become the current selection
        // through SetPass and SetBox.
        curPassItem = null;
        curBoxItem = null;

        //清空上次加载的点位
        for (int i = 0; i < passObjList.Count; i++) {
            // Unity removes these at the end of the frame, which is why SetSelect later in this
            // call can still move the selection flag off an old node first.
            Destroy(passObjList[i]);
        }
        passObjList.Clear();

        for (int i = 0; i < boxObjList.Count; i++) {
            Destroy(boxObjList[i]);
        }
        boxObjList.Clear();

        for (int i = 0; i < lineObjList.Count; i++) {
            Destroy(lineObjList[i]);
        }
        lineObjList.Clear();

        SetRes(resNumb);
        SetResetButton(resetState, resetString);

        for (int i = 0; i < passList.Count; i++) {
            PassUIInfo.MapItem info = passList[i];
            GameObject obj = Instantiate(copyItem) as GameObject;
            obj.transform.parent = itemParentTra;
            obj.name = "pass" + i;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(info.pos.x * itemActiveWidthSize, info.pos.y * itemActiveHeightSize, 0f);
            // An entry is locked when isActive is false; SetPass may register this node as
            // curPassItem.
            obj.GetComponent<PassMapItem>().SetPass(info.isPass, !info.isActive, info.headIcon);
            obj.GetComponent<PassMapItem>().deadDy.SetTexture("ggzj_box_siwang");
            passObjList.Add(obj);
        }

        // Counts boxes that are visible, passed or active; the condition reduces to !hide ||
        // isPass || isActive. This count, not the list sizes, limits how many links are drawn
        // below.
        int maxPositiveLineNumbr = 0;//列数

        for (int i = 0; i < boxList.Count; i++) {

            PassUIInfo.MapItem info = boxList[i];
            GameObject obj = Instantiate(copyItem) as GameObject;
            obj.transform.parent = itemParentTra;
            obj.name = "box" + i;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(info.pos.x * itemActiveWidthSize, info.pos.y * itemActiveHeightSize, 0f);
            obj.GetComponent<PassMapItem>().SetBox(info.isPass, !info.isActive, info.hide, info.openName, info.closeName);
            boxObjList.Add(obj);
            if (!info.hide || info.isPass || (!info.isPass && info.isActive)) {
                maxPositiveLineNumbr++;
            }
        }

        // Must follow node creation, since the Set calls above fill curBoxItem and curPassItem; a
        // box takes priority over a stage.
        SetSelect();

        // Draws stage i to box i for i below the counted boxes. Each line sits at its start point,
        // its width is the distance truncated to int, and it is turned by the unsigned angle from
        // the node's right axis, signed by the vertical offset. Example: a box at (30, 40) from
        // the stage gives width 50 and a turn of about 53.1 degrees; at (30, -40) it turns about
        // -53.1.
        for (int i = 0; i < passList.Count; i++) {

            if (i >= maxPositiveLineNumbr) {
                break;
            }

            Vector3 passItemPos = passObjList[i].transform.localPosition;
            Vector3 boxItemPos = boxObjList[i].transform.localPosition;
            GameObject newLine = Instantiate(copyLine) as GameObject;
            newLine.transform.parent = itemParentTra;
            newLine.transform.localScale = Vector3.one;
            newLine.transform.localPosition = passItemPos;
            float xSpace = boxItemPos.x - passItemPos.x;
            float ySpace = boxItemPos.y - passItemPos.y;
            float dist = Mathf.Sqrt(xSpace * xSpace + ySpace * ySpace);
            newLine.GetComponent<UISprite>().width = (int)dist;

            Vector3 aimPos = boxItemPos - passItemPos;
            float rad = Vector3.Angle(aimPos, passObjList[i].transform.right) * Mathf.Sign(ySpace);
            newLine.transform.Rotate(new Vector3(0, 0, rad));
            lineObjList.Add(newLine);
        }

        // Draws box i to stage i + 1, one link fewer than the first loop. It reads passObjList[i +
        // 1], so passList needs an entry after each linked box.
        for (int i = 0; i < (boxList.Count - 1); i++) {

            if (i >= (maxPositiveLineNumbr - 1)) {
                break;
            }

            Vector3 boxItemPos = boxObjList[i].transform.localPosition;
            Vector3 passItemPos = passObjList[i + 1].transform.localPosition;
            GameObject newLine = Instantiate(copyLine) as GameObject;
            newLine.transform.parent = itemParentTra;
            newLine.transform.localScale = Vector3.one;
            newLine.transform.localPosition = boxItemPos;
            float xSpace = passItemPos.x - boxItemPos.x;
            float ySpace = passItemPos.y - boxItemPos.y;
            float dist = Mathf.Sqrt(xSpace * xSpace + ySpace * ySpace);
            newLine.GetComponent<UISprite>().width = (int)dist;

            Vector3 aimPos = passItemPos - boxItemPos;
            float rad = Vector3.Angle(aimPos, boxObjList[i].transform.right) * Mathf.Sign(ySpace);
            newLine.transform.Rotate(new Vector3(0, 0, rad));
            lineObjList.Add(newLine);
        }

        // Every rebuild starts with the map panned fully to the left limit.
        mapBaseTra.localPosition = mapLeftPos;
    }

    /// <summary>
    /// 设置宝石数
    /// </summary>
    public void SetRes(int value) {
        resLab.text = value.ToString();
    }

    /// <summary>
    /// 设置重置按钮的状态
    /// 0为免费,1为付费,2为不可用
    /// </summary>
    public void SetResetButton(int state, string tip) {
        // States other than 0, 1 and 2 update the text but leave all three buttons as they were.
        resetLab.text = tip;
        if (state == 0) {
            freeResetButton.localScale = Vector3.one;
            payResetButton.localScale = Vector3.zero;
            CantResetButton.localScale = Vector3.zero;
        } else if (state == 1) {
            freeResetButton.localScale = Vector3.zero;
            payResetButton.localScale = Vector3.one;
            CantResetButton.localScale = Vector3.zero;
        } else if (state == 2) {
            freeResetButton.localScale = Vector3.zero;
            payResetButton.localScale = Vector3.zero;
            CantResetButton.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 设置选择标记
    /// </summary>
    private void SetSelect() {
        // The flag is reparented to the chosen node and centred on it; with no selection it goes
        // back under itemParentTra at zero scale. Doing this in the same call as Init's Destroy
        // calls moves it off the old nodes before they and their children are removed.
        if (curBoxItem != null) {
            selectFlag.transform.parent = curBoxItem.gameObject.transform;
            selectFlag.localScale = Vector3.one;
            selectFlag.localPosition = Vector3.zero;
        } else {
            if (curPassItem != null) {
                selectFlag.transform.parent = curPassItem.gameObject.transform;
                selectFlag.localScale = Vector3.one;
                selectFlag.localPosition = Vector3.zero;
            } else {
                selectFlag.transform.parent = itemParentTra;
                selectFlag.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// 显示奖励宝箱
    /// </summary>
    public void ShowReward(bool isShow, List<PassUIInfo.Item> itemList = null) {
        // Showing requires a non-null curBoxItem and itemList; the box is marked passed and the
        // selection cleared before the items are built.
        if (isShow) {
            rewardTra.localScale = Vector3.one;
            curBoxItem.SetBox(true, false, false, string.Empty, string.Empty);
            curBoxItem = null;
            SetSelect();
            int itemCount = itemList.Count;
            Vector3 startPos = Vector3.zero;
            if (itemCount != 0) {
                // Centres the row on x = 0 with copyItemSpace between items. Example: 3 items give
                // -130 * 2 / 2 = -130, so items sit at -130, 0 and 130; 4 items start at -195.
                startPos.x = -copyItemSpace * (itemCount - 1) / 2;
            }
            // Earlier reward clones under itemsTra are destroyed here; the template is kept.
            for (int i = itemsTra.childCount - 1; i >= 0; i--) {
                GameObject oldItem = itemsTra.GetChild(i).gameObject;
                if (oldItem != rewardItem) {
                    Destroy(oldItem);
                }
            }
            for (int i = 0; i < itemCount; i++) {
                GameObject item = Instantiate(rewardItem) as GameObject;
                item.name = rewardItem.name + i;
                item.transform.parent = itemsTra;
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = startPos + new Vector3(i * copyItemSpace, 0, 0);
                item.GetComponent<PassRewardItem>().SetInfo(itemList[i].bg, itemList[i].icon,
                    itemList[i].numb, itemList[i].name, itemList[i].fragment,
                    itemList[i].itemId, itemList[i].itemType);
            }
            ShowReward1();
        } else {
            rewardItemTra.localScale = Vector3.zero;
            rewardTra.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 显示宝箱
    /// </summary>
    void ShowReward1() {
        // First step of the chain: shows the closed box and moves it to local (0, 35, 0) over 0.5
        // s. iTween calls the oncomplete method by name on this object, so ShowReward2 and
        // ShowReward3 must keep their names.
        rewardBoxTra.localScale = Vector3.one;
        closeBoxObj.SetActive(true);
        closeBoxObj.GetComponent<GUIModel>().UpCount = 0;
        iTween.MoveTo(closeBoxObj, iTween.Hash("position", new Vector3(0, 35, 0), "islocal", true,
            "time", 0.5f, "easetype", iTween.EaseType.linear,
            "oncomplete", "ShowReward2", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Second step: swaps the closed box for the open one and moves it to the same point over 0.75
    /// s.
    /// </summary>
    void ShowReward2() {
        closeBoxObj.SetActive(false);
        openBoxObj.SetActive(true);
        openBoxObj.GetComponent<GUIModel>().UpCount = 0;
        iTween.MoveTo(openBoxObj, iTween.Hash("position", new Vector3(0, 35, 0), "islocal", true,
            "time", 0.75f, "easetype", iTween.EaseType.linear,
            "oncomplete", "ShowReward3", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Last step: hides the box graphics and reveals the reward items laid out in ShowReward.
    /// </summary>
    void ShowReward3() {
        openBoxObj.SetActive(false);
        rewardBoxTra.localScale = Vector3.zero;
        rewardItemTra.localScale = Vector3.one;
    }

    /// <summary>
    /// 显示战斗信息
    /// </summary>
    public void ShowPassInfo(bool isShow, PassUIInfo.PassInfo info = null) {
        if (isShow) {
            passInfoTra.localScale = Vector3.one;
            // info must be non-null when isShow is true.
            passInfo.SetInfo(info.enemyPlayer, info.enemyPet, info.minePlayer, info.minePet, info.tips);
        } else {
            passInfoTra.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 显示重置花费
    /// </summary>
    public void ShowResetTip(bool isShow, int resetPrice = 0) {
        if (isShow) {
            resetTipTra.localScale = Vector3.one;
            resetPriceLab.text = resetPrice.ToString();
        } else {
            resetTipTra.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 拖动地图
    /// </summary>
    public void OnDrag(Vector2 delta) {
        if (!CanDrag) {
            return;
        }
        // Only the x part of delta is used. The move is applied first, then clamped against the
        // limit on the side the drag heads toward. Example: at x = -400 with a right limit of
        // -428, a delta of -50 gives -450, which snaps to -428.
        mapBaseTra.localPosition += new Vector3(delta.x, 0, 0);
        if (delta.x > 0) {//从左往右拉
            if (mapBaseTra.localPosition.x > mapLeftPos.x) {
                mapBaseTra.localPosition = mapLeftPos;
            }
        } else if (delta.x < 0) {//从右往左拉
            if (mapBaseTra.localPosition.x < mapRightPos.x) {
                mapBaseTra.localPosition = mapRightPos;
            }
        }
    }
}
