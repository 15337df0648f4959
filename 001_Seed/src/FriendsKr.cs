/*
 * Fills the list panels of a friends screen from FriendsKrUIInfo data: game friends, incoming
 * requests, the kakao friend list, and a two-column grid of kakao ids to invite, along with a
 * reward track and its progress bar. Each list is a pool of clones of a template row. A refill
 * reuses rows by index and instantiates only the ones that are missing. Surplus rows are hidden by
 * scaling them to zero and clearing their roleId or kakaoId, so id lookups pass over them.
 * Single-row updates find rows by those ids, and each refill resizes its panel from the row count.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendsKr : MonoBehaviour
{
    //游戏好友
    public UIPanelController gfPanelCol;
    public GameObject gfCopyItem;
    //好友请求
    public UIPanelController agfPanelCol;
    public GameObject agfCopyItem;
    public UILabel selfRoleIdLab;
    public UIInput SearchIpt;
    //U友列表
    public UIPanelController kfPanelCol;
    public GameObject kfCopyItem;
    public UILabel giftsTimeLab;
    //黄色邀请
    public UIPanelController akfPanelCol;
    public GameObject akfCopyItem;
    public UILabel akfNumbLab;
    public UILabel akfSumLab;
    public UISprite barSpr;
    public GameObject akfRewardCopyItem;
    public Transform applyTipTra;
    public UILabel tip1Lab;
    public UILabel tip2Lab;

    public UILabel label1;
    public UISprite bg1;
    public NGUIButtonEvent button1, button2;

    public Transform Trans;

    public FriendsKrTag[] tag = new FriendsKrTag[4];

    //---------好友管理-------------------
    private List<GameObject> gfGOList = new List<GameObject>();
    /// <summary>
    /// SetGameFriendNumb writes the same count text into every label in this array.
    /// </summary>
    public UILabel[] selfFriendNumbLab = new UILabel[2];

    //---------新好友申请-------------------
    private List<GameObject> agfGOList = new List<GameObject>();

    //---------卡卡好友申请---------------
    private List<GameObject> kfGOList = new List<GameObject>();

    //---------黄色邀请---------------
    private float barMaxLength = 590f;
    /// <summary>
    /// Pool for the two-column invite grid, in which hidden rows have an empty kakaoId.
    /// </summary>
    private List<GameObject> akfGOList = new List<GameObject>();

    /// <summary>
    /// Holds the reward markers that SetAddKakaoFriendReward creates once, and
    /// UpdateGetApplyRewardByIndex searches them.
    /// </summary>
    private List<FriendsKrApplyRewardItem> applyRewardList = new List<FriendsKrApplyRewardItem>();
    /// <summary>
    /// Set by the first SetAddKakaoFriendReward call; later calls return at once, so neither the
    /// markers nor the bar width are rebuilt.
    /// </summary>
    private bool AddKakaoRewardInitFlag = false;

    public static FriendsKr Instance = null;

    void Awake()
    {
        Instance = this;
    }

    //选择Tag id
    public void SelectTag(int id)
    {
        // Every tag receives the selected id and sets its own state from it.
        for (int i = 0; i < tag.Length; ++i)
        {
            tag[i].SetState(id);
        }
    }

    //---------好友管理-------------------s
    public void SetMyFriend(List<FriendsKrUIInfo.GameFriendItem> list, string gfNumb)
    {
        // Declared outside the loops so the second loop starts at the first pooled row the new
        // list did not use.
        int i = 0;
        for (; i < list.Count; ++i)
        {
            GameObject gametarGo = null;
            if (i < this.gfGOList.Count)
            {
                gametarGo = this.gfGOList[i];
            }
            else
            {
                // New rows are created only when the list is longer than the pool, and they are
                // parented to the panel transform.
                gametarGo = Instantiate(gfCopyItem) as GameObject;
                this.gfGOList.Add(gametarGo);
                gametarGo.transform.parent = this.gfPanelCol.trans;
            }

            gametarGo.transform.localScale = Vector3.one;
            // Rows stack 90 units apart, so the third friend sits at y -180.
            gametarGo.transform.localPosition = new Vector3(0, -90 * i, 0);
            FriendsKrItem item = gametarGo.GetComponent<FriendsKrItem>();
            item.SetInfo(list[i]);
        }

        for (; i < this.gfGOList.Count; ++i)
        {
            // Surplus rows stay in the pool but are hidden by zero scale, and roleId 0 marks them
            // as empty for lookups and for RemoveItemInMyFriend.
            this.gfGOList[i].transform.localScale = Vector3.zero;
            this.gfGOList[i].GetComponent<FriendsKrItem>().roleId = 0;
        }

        // With 3 friends the panel bottom becomes 90*3+10 = 280.
        this.gfPanelCol.SetBottomByObjsTotalLength(90 * list.Count + 10);
        SetGameFriendNumb(gfNumb);
    }

    /// <summary>
    /// Linear search of the game-friend pool that returns the first row with a matching roleId, or
    /// null.
    /// </summary>
    public GameObject GetMyFriendsGameObjectByRoleId(long roleId)
    {
        for (int i = 0; i < this.gfGOList.Count; ++i)
        {
            if (this.gfGOList[i].GetComponent<FriendsKrItem>().roleId == roleId)
            {
                return this.gfGOList[i];
            }
        }
        return null;
    }

    public void UpdateMyFriend(FriendsKrUIInfo.GameFriendItem info)
    {
        GameObject item = GetMyFriendsGameObjectByRoleId(info.roleId);
        item.GetComponent<FriendsKrItem>().SetInfo(info);
    }

    public void PassRequestUpdateItemByRoleId(long roleId)
    {
        GameObject item = GetMyFriendsGameObjectByRoleId(roleId);
        item.GetComponent<FriendsKrItem>().SetButtonState(false);
    }

    public void RemoveItemInMyFriend(long roleId)
    {
        // i counts the rows still shown and gives each its new slot, which closes the gap left by
        // the removed row.
        int i = 0;
        for (int j = 0; j < this.gfGOList.Count; ++j)
        {
            // Rows that are already empty are skipped, so they neither move nor count.
            if (this.gfGOList[j].GetComponent<FriendsKrItem>().roleId == 0)
            {
                continue;
            }
            if (this.gfGOList[j].GetComponent<FriendsKrItem>().roleId == roleId)
            {
                // The removed row stays in the pool, hidden, and the next SetMyFriend can reuse
                // it.
                this.gfGOList[j].transform.localScale = Vector3.zero;
                this.gfGOList[j].GetComponent<FriendsKrItem>().roleId = 0;
            }
            else
            {
                this.gfGOList[j].transform.localScale = Vector3.one;
                this.gfGOList[j].transform.localPosition = new Vector3(0, -90 * i, 0);
                ++i;
            }
        }

        // Removing B from A, B, C moves C to y -90 and sets the bottom to 90*2+10 = 190.
        this.gfPanelCol.SetBottomByObjsTotalLength(90 * i + 10);
    }

    public void SetGameFriendNumb(string numb)
    {
        for (int i = 0; i < selfFriendNumbLab.Length; ++i)
        {
            selfFriendNumbLab[i].text = numb;
        }
    }

    //---------新好友申请-------------------

    public void SetAddFriend(List<FriendsKrUIInfo.GameFriendItem> list, string selfId)
    {
        // Same pooled refill as SetMyFriend but on the request panel, and afterwards it shows the
        // player's own id.
        int i = 0;
        for (; i < list.Count; ++i)
        {
            GameObject gametarGo = null;
            if (i < this.agfGOList.Count)
            {
                gametarGo = this.agfGOList[i];
            }
            else
            {
                gametarGo = Instantiate(agfCopyItem) as GameObject;
                this.agfGOList.Add(gametarGo);
                gametarGo.transform.parent = this.agfPanelCol.trans;
            }

            gametarGo.transform.localScale = Vector3.one;
            gametarGo.transform.localPosition = new Vector3(0, -90 * i, 0);
            FriendsKrItem item = gametarGo.GetComponent<FriendsKrItem>();
            item.SetInfo(list[i]);
        }

        for (; i < this.agfGOList.Count; ++i)
        {
            this.agfGOList[i].transform.localScale = Vector3.zero;
            this.agfGOList[i].GetComponent<FriendsKrItem>().roleId = 0;
        }

        this.agfPanelCol.SetBottomByObjsTotalLength(90 * list.Count + 10);

        selfRoleIdLab.text = selfId;
    }

    //---------卡卡好友申请-------------------

    public void SetKakaoFriend(List<FriendsKrUIInfo.KakaoFriendItem> list, string giftsTime)
    {
        // Same pooled refill on the kakao friend panel, using FriendsKrKakaoItem rows.
        int i = 0;
        for (; i < list.Count; ++i)
        {
            GameObject gametarGo = null;
            if (i < this.kfGOList.Count)
            {
                gametarGo = this.kfGOList[i];
            }
            else
            {
                gametarGo = Instantiate(kfCopyItem) as GameObject;
                this.kfGOList.Add(gametarGo);
                gametarGo.transform.parent = this.kfPanelCol.trans;
            }

            gametarGo.transform.localScale = Vector3.one;
            gametarGo.transform.localPosition = new Vector3(0, -90 * i, 0);
            FriendsKrKakaoItem item = gametarGo.GetComponent<FriendsKrKakaoItem>();
            item.SetInfo(list[i]);
        }

        for (; i < this.kfGOList.Count; ++i)
        {
            this.kfGOList[i].transform.localScale = Vector3.zero;
            this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().roleId = 0;
        }

        this.kfPanelCol.SetBottomByObjsTotalLength(90 * list.Count + 10);

        SetGiftsTime(giftsTime);
    }

    public void SetGiftsTime(string time)
    {
        giftsTimeLab.text = time;
    }

    public void UpdateKakaoFriend(FriendsKrUIInfo.KakaoFriendItem info)
    {
        // Refreshes only the first row whose roleId matches; if none matches, nothing changes.
        for (int i = 0; i < this.kfGOList.Count; ++i)
        {
            if (this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().roleId == info.roleId)
            {
                this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().SetInfo(info);
                return;
            }
        }
    }

    public void GetGiftUpdateItemByKakaoId(string kakaoId)
    {
        for (int i = 0; i < this.kfGOList.Count; ++i)
        {
            // CompareTo returns 0 when the strings are equal under the current culture's
            // comparison, and only the first match is changed.
            if (this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().kakaoId.CompareTo(kakaoId) == 0)
            {
                this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().SetGetGiftState(false);
                return;
            }
        }
    }

    public void UpdateGiveGiftCountdownTime(long roleId, string time)
    {
        for (int i = 0; i < this.kfGOList.Count; ++i)
        {
            if (this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().roleId == roleId)
            {
                this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().SetGiveGiftState(time);
                return;
            }
        }
    }

    public void SetKakaoFriendCanAdd(bool can, long roleId)
    {
        // Unlike the other lookups this loop does not stop at a match, so every row with the
        // roleId has its add control shown or hidden by scale.
        for (int i = 0; i < this.kfGOList.Count; ++i)
        {
            if (this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().roleId == roleId)
            {
                if (can)
                {
                    this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().addTra.localScale = Vector3.one;
                }
                else
                {
                    this.kfGOList[i].GetComponent<FriendsKrKakaoItem>().addTra.localScale = Vector3.zero;
                }
            }
        }
    }

    //---------卡卡好友申请-------------------

    public void SetAddKakaoFriend(List<FriendsKrUIInfo.KakaoItem> list, string addNumb, string addSum)
    {
        int i = 0;
        for (; i < list.Count; ++i)
        {
            GameObject gametarGo = null;
            if (i < this.akfGOList.Count)
            {
                gametarGo = this.akfGOList[i];
            }
            else
            {
                gametarGo = Instantiate(akfCopyItem) as GameObject;
                this.akfGOList.Add(gametarGo);
                gametarGo.transform.parent = this.akfPanelCol.trans;
            }

            gametarGo.transform.localScale = Vector3.one;
            // x is -170 for even i and +170 for odd i, so each pair shares a row; for example, i =
            // 3 lands at (170, -90).
            gametarGo.transform.localPosition = new Vector3(170 * (i % 2 * 2 - 1), -90 * (i / 2), 0);
            FriendsKrKakaoIdItem item = gametarGo.GetComponent<FriendsKrKakaoIdItem>();
            item.SetInfo(list[i]);
        }

        for (; i < this.akfGOList.Count; ++i)
        {
            this.akfGOList[i].transform.localScale = Vector3.zero;
            // An empty kakaoId marks a hidden row so id lookups pass over it.
            this.akfGOList[i].GetComponent<FriendsKrKakaoIdItem>().kakaoId = string.Empty;
        }

        // Rounding up keeps an odd last row in the height: 5 items give 90*3+10 = 280,
        // matching the three rows shown.
        this.akfPanelCol.SetBottomByObjsTotalLength(90 * ((list.Count + 1) / 2) + 10);

        SetApplyNumb(addNumb);
        akfSumLab.text = addSum;
    }

    public void UpdateApplyKakaoFriendToGameByKakaoId(string id)
    {
        // Any open apply tip is hidden before the row is updated.
        ShowApplyTip(false);
        for (int i = 0; i < this.akfGOList.Count; ++i)
        {
            // Stops at the first row with that kakaoId.
            if (this.akfGOList[i].GetComponent<FriendsKrKakaoIdItem>().kakaoId.CompareTo(id) == 0)
            {
                this.akfGOList[i].GetComponent<FriendsKrKakaoIdItem>().SetState(false);
                break;
            }
        }
    }

    // reward
    public void SetAddKakaoFriendReward(List<FriendsKrUIInfo.ApplyKakaoReward> list, float barProgress)
    {
        if (this.AddKakaoRewardInitFlag)
        {
            return;
        }
        else
        {
            this.AddKakaoRewardInitFlag = true;
        }

        applyRewardList.Clear();
        // The bar width is the full 590 times the progress, so 0.5 gives 295.
        barSpr.width = (int)(barMaxLength * barProgress);

        // The last entry's needNumb sets the scale for every marker, so the list must not be
        // empty.
        float num = list[list.Count - 1].needNumb;
        for (int i = 0; i < list.Count; ++i)
        {
            GameObject gametarGo = null;
            gametarGo = Instantiate(akfRewardCopyItem) as GameObject;
            // Clones share the template's parent, so the markers line up with it.
            gametarGo.transform.parent = akfRewardCopyItem.transform.parent;

            gametarGo.transform.localScale = Vector3.one;
            // With needs 5, 10 and 20 the markers sit at 147.5, 295 and 590, so the last one lands
            // at the bar's end.
            float pos = list[i].needNumb / num * barMaxLength;
            gametarGo.transform.localPosition = new Vector3(pos, 0, 0);
            FriendsKrApplyRewardItem item = gametarGo.GetComponent<FriendsKrApplyRewardItem>();
            item.SetInfo(list[i]);
            applyRewardList.Add(item);
        }
    }

    public void UpdateGetApplyRewardByIndex(int index)
    {
        for (int i = 0; i < applyRewardList.Count; ++i)
        {
            // Matches on each marker's own index field, not on its position in the list.
            if (applyRewardList[i].index == index)
            {
                applyRewardList[i].SetState(2);
                return;
            }
        }
    }

    public void SetApplyNumb(string numb)
    {
        akfNumbLab.text = numb;
    }

    public void ShowApplyTip(bool show, string tip1 = "", string tip2 = "")
    {
        if (show)
        {
            // The tip is shown and hidden by scale, and its texts are written only when it is
            // shown.
            this.applyTipTra.localScale = Vector3.one;
            this.tip1Lab.text = tip1;
            this.tip2Lab.text = tip2;
        }
        else
        {
            this.applyTipTra.localScale = Vector3.zero;
        }
    }

    public void SetPos(GameObject parent)
    {
        // Reparents under the given object and resets local position, scale and rotation so the
        // screen sits at that parent's origin.
        this.Trans.parent = parent.transform;
        this.Trans.localPosition = Vector3.zero;
        this.Trans.localScale = Vector3.one;
        this.Trans.localRotation = Quaternion.identity;
        this.Trans.gameObject.SetActive(true);
    }

    public void CloseMenu()
    {
        this.Trans.gameObject.SetActive(false);
    }
}
