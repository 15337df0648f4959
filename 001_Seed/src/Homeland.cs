/*
 * A singleton garden screen that other code drives through setter methods, each copying a value
 * into one NGUI widget. The plot arrays are parallel and share one index per plot. Attacker heads
 * and friend rows are cloned from hidden templates and offset by how many clones already exist.
 * The clones are kept in lists so the clear methods can destroy them and restart the layout at the
 * template position. Awake must run before other code uses Instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A home garden: the owner, the 16 plots (land, state, plant and seed pictures), the chest, the
/// seed buy panel and the friend list with its tabs and search.
/// </summary>
public class Homeland : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a later Awake of another Homeland overwrites it.
    /// </summary>
    public static Homeland Instance = null;

    public Transform AncorLefTop;
    public Transform scrollview;

    public UISprite userHead;
    public UILabel userLevel;
    public UILabel userName;
    public UISlider userExp;
    public UILabel userExpLab;
    public GameObject ButtonShop;
    public GameObject bagButton;
    public GameObject myHomeButton;
    public GameObject myHomeFight;
    public GameObject otherHomeFight;

    /// <summary>
    /// Set methods index these arrays directly, so an index outside the array's length throws.
    /// </summary>
    public UISprite[] landPics = new UISprite[16];
    public UISprite[] opPics = new UISprite[16];
    public DynamicTexture[] vegetationPics = new DynamicTexture[16];
    public DynamicTexture[] seedPics = new DynamicTexture[16];
    /// <summary>
    /// Keys run from 0 to landPics.Length - 1 and map each plot index to its land sprite's
    /// GameObject.
    /// </summary>
    public Dictionary<int, GameObject> landlist = new Dictionary<int, GameObject>();

    public GameObject chestEffect;
    public UISlider chestSlider;
    public UILabel chestTime;

    public GameObject seedBuyPanel;
    public UILabel seedTimeLabel;
    public UILabel seedBuyPriceLabel;

    public GameObject ownerTra;
    public UISprite ownerHead;
    public UILabel ownerName;
    public UILabel ownerLevel;
    public UILabel occupyRemainTime;
    public GameObject copyIcon;
    /// <summary>
    /// Horizontal spacing, in local units, between consecutive attacker heads.
    /// </summary>
    public int iconWidth = 60;

    public GameObject friendPanel;
    public UITapGroup tapGroup;
    public GameObject searchPanel;
    public UIInput input;
    public GameObject copyItem;
    /// <summary>
    /// Vertical spacing, in local units, between friend rows, which grow downward.
    /// </summary>
    public int rowHeight = 90;

    /// <summary>
    /// Holds the clones made by addIcon until clearIcon destroys them; their count sets the next
    /// clone's offset.
    /// </summary>
    private List<GameObject> icons = new List<GameObject>();
    private List<HomelandItem> friends = new List<HomelandItem>();

    void Awake()
    {
        Instance = this;
        // Zero scale hides the templates while keeping them available to clone; each clone is
        // given scale one.
        copyIcon.transform.localScale = Vector3.zero;
        copyItem.transform.localScale = Vector3.zero;
        for (int i = 0; i < landPics.Length; i++)
        {
            landlist[i] = landPics[i].gameObject;
        }
    }

    public void SetUserHead(string icon)
    {
        userHead.spriteName = icon;
    }

    public void SetUserLevel(int level)
    {
        userLevel.text = level.ToString();
    }

    public void SetUserName(string name)
    {
        userName.text = name;
    }

    public void SetUserExp(int exp, int maxExp)
    {
        // The float cast avoids integer division, so exp 30 and maxExp 120 give 0.25 and the label
        // "30/120". A maxExp of 0 yields Infinity or NaN.
        userExp.value = (float)exp / maxExp;
        userExpLab.text = exp + "/" + maxExp;
    }

    public void SetBagActive(bool active)
    {
        bagButton.SetActive(active);
    }

    public void SetMyHomeActive(bool active)
    {
        myHomeButton.SetActive(active);
    }

    public void SetMyHomeFightActive(bool active)
    {
        myHomeFight.SetActive(active);
    }

    public void SetOtherHomeFightActive(bool active)
    {
        otherHomeFight.SetActive(active);
    }

    public void SetLandPic(int index, string sprite)
    {
        landPics[index].spriteName = sprite;
    }

    public void SetOpPic(int index, string sprite)
    {
        opPics[index].spriteName = sprite;
    }

    public void SetVegetationPic(int index, string icon)
    {
        vegetationPics[index].SetTexture(icon);
    }

    public void SetSeedPic(int index, string icon)
    {
        seedPics[index].SetTexture(icon);
    }

    public void SetChestSlider(float value)
    {
        chestSlider.value = value;
    }

    public void SetChestTime(string time)
    {
        chestTime.text = time;
    }

    public void SetChestEffectActive(bool active)
    {
        chestEffect.SetActive(active);
    }

    public void OpenSeedBuypanel(string time, string price)
    {
        seedBuyPanel.SetActive(true);
        seedTimeLabel.text = time;
        seedBuyPriceLabel.text = price;
    }

    public void CloseSeedBuyPanel()
    {
        seedBuyPanel.SetActive(false);
    }

    /// <summary>
    /// roleID 0 means nobody occupies the home.
    /// </summary>
    public void setOwner(long roleID, string name, int level, string headicon, string time)
    {
        // Only visibility depends on roleID; the labels are still filled while the panel is
        // hidden.
        ownerTra.SetActive(roleID != 0);
        ownerHead.spriteName = headicon;
        ownerName.text = name;
        ownerLevel.text = level.ToString();
        occupyRemainTime.text = time;
    }

    /// <summary>
    /// Adds the head of a player who fights this home.
    /// </summary>
    public void addIcon(string icon)
    {
        GameObject obj = Instantiate(copyIcon) as GameObject;
        // The clone gets the template's parent, so its localPosition is measured in the same space
        // as the template's.
        obj.transform.parent = copyIcon.transform.parent;
        obj.transform.localScale = Vector3.one;
        // With two heads already placed and iconWidth 60, the third head sits 120 units right of
        // the template.
        obj.transform.localPosition = copyIcon.transform.localPosition + new Vector3(iconWidth * icons.Count, 0, 0);
        obj.GetComponent<UISprite>().spriteName = icon;
        icons.Add(obj);
    }

    public void clearIcon()
    {
        for (int i = 0; i < icons.Count; i++)
        {
            // Destroy takes effect at the end of the frame, but clearing the list restarts the
            // next head at offset zero at once.
            Destroy(icons[i]);
        }
        icons.Clear();
    }

    public void ShowFriend()
    {
        friendPanel.SetActive(true);
    }

    public void CloseFriend()
    {
        friendPanel.SetActive(false);
    }

    public void setTagGroup(int index)
    {
        // Marks the chosen tab active, then lets the group update its labels for that tab.
        tapGroup.Items[index].OnActive(true);
        tapGroup.OnSwitchLab(tapGroup.Items[index]);
    }

    public void SetSearchPanelActive(bool active)
    {
        searchPanel.SetActive(active);
    }

    public void clearInputValue()
    {
        input.value = string.Empty;
    }

    public void ClearFriendList()
    {
        for (int i = 0; i < friends.Count; i++)
        {
            // Destroys each row's whole GameObject, not just the HomelandItem component.
            Destroy(friends[i].gameObject);
        }
        friends.Clear();
    }

    /// <summary>
    /// A friend row; its tag is the role id, and an offline friend's head is greyed.
    /// </summary>
    public void AddItem(long roleId, string name, int level, string homeLevel, string icon, bool isOnline)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = copyItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        // With three rows already placed and rowHeight 90, the fourth row sits 270 units below the
        // template.
        obj.transform.localPosition = copyItem.transform.localPosition - new Vector3(0, rowHeight * friends.Count, 0);
        // The role id goes on the first NGUIButtonEvent found among the row's children, as a
        // string.
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = roleId.ToString();
        HomelandItem item = obj.GetComponent<HomelandItem>();
        item.roleid = roleId;
        item.rolename.text = name;
        item.rolelevel.text = level.ToString();
        item.homelevel.text = homeLevel;
        item.Icon.spriteName = icon;
        // Offline friends get a half-brightness grey tint; online friends keep the sprite's own
        // colors.
        item.Icon.color = isOnline ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1);
        // Adding after placement makes friends.Count the slot for the next row.
        friends.Add(item);
    }
}
