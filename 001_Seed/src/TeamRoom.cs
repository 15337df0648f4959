/*
 * Drives the team room view: four preset role slots filled from the front, a tips popup placed
 * over a clicked slot, and a message column where chat lines and help requests are cloned and
 * stacked under the message template. roleCount ties the slots together: addRole fills the next
 * slot, clearRole resets them all and starts again at 0, and the lookups and checkRoleTips only
 * consider the first roleCount slots. A change of members is therefore shown by clearRole followed
 * by addRole for each member.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A team room: its number, the role slots filled in order (a slot's tag is its role id), the
/// tips of a clicked role, the chat and help messages, and the ready/start buttons.
/// </summary>
public class TeamRoom : MonoBehaviour
{
    public static TeamRoom Instance = null;

    public UILabel roomNo;
    /// <summary>
    /// A fifth addRole without clearRole indexes past the end and throws.
    /// </summary>
    public CounterpartRoleItem[] roles = new CounterpartRoleItem[4];
    public GameObject roleTips;
    public GameObject copyMessage;
    public GameObject copyHelp;
    public int messageHeight = 40;
    public UIScrollBar messageBar;
    public UILabel helpCD;
    public GameObject masterObj;
    public GameObject buttonStart;
    public GameObject buttonReady;

    private int roleCount = 0;
    private List<GameObject> messages = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyMessage.transform.localScale = Vector3.zero;
        copyHelp.transform.localScale = Vector3.zero;
    }

    public void setRoomNo(string no)
    {
        roomNo.text = no;
    }

    public void addRole(long roleId, string icon, string name, string level, string combat, bool master, bool ready)
    {
        // Post-increment: the slot at the current count is filled, then the count moves on.
        CounterpartRoleItem role = roles[roleCount++];
        role.gameObject.SetActive(true);
        // The same role id goes to the friend and kick buttons and to the slot's tag.
        role.setFriendID(roleId);
        role.setKickID(roleId);
        role.GetComponent<NGUIButtonEvent>().Tag = roleId.ToString();
        role.setRoleIcon(icon);
        role.setRoleName(name);
        role.setRoleLevel(level);
        role.setCombatNum(combat);
        role.setMasterActive(master);
        // The slot's Ready child shows the ready mark.
        role.transform.FindChild("Ready").gameObject.SetActive(ready);
    }

    public void clearRole()
    {
        foreach (CounterpartRoleItem role in roles)
        {
            role.resetRoleItem();
        }
        roleCount = 0;
    }

    public int getRoomRoleCount()
    {
        return roleCount;
    }

    public int getRoleIndexById(long roleId)
    {
        for (int i = 0; i < roleCount; i++)
        {
            if (roles[i].targetRoleID == roleId)
            {
                return i;
            }
        }
        // -1 when the id is not in any filled slot.
        return -1;
    }

    /// <summary>
    /// Opens the tips beside the role; their buttons carry its role id.
    /// </summary>
    public void clickRole(int index)
    {
        roleTips.SetActive(true);
        // The world position is copied, so the popup sits on the slot whatever its parent.
        roleTips.transform.position = roles[index].transform.position;
        // true includes inactive children, so buttons hidden at the time also get the tag.
        foreach (NGUIButtonEvent buttonEvent in roleTips.GetComponentsInChildren<NGUIButtonEvent>(true))
        {
            buttonEvent.Tag = roles[index].targetRoleID.ToString();
        }
    }

    /// <summary>
    /// After the roles changed the tips stay only while the role is still there.
    /// </summary>
    public void checkRoleTips(int index)
    {
        // An index of -1, from an id that was not found, also closes the tips.
        if (roleTips.activeSelf && (index < 0 || index >= roleCount))
        {
            closeToleTips();
        }
    }

    public void closeToleTips()
    {
        roleTips.SetActive(false);
    }

    public void createMessage(string name, string message)
    {
        GameObject obj = AddMessage(copyMessage);
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
        obj.transform.FindChild("Message").GetComponent<UILabel>().text = message;
    }

    /// <summary>
    /// A help request; its attend button carries tag.
    /// </summary>
    public void createHelp(string name, string title, string tag)
    {
        GameObject obj = AddMessage(copyHelp);
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
        obj.transform.FindChild("Title").GetComponent<UILabel>().text = title;
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = tag;
    }

    public void removeMessage(int index)
    {
        // After a removal every remaining row is restacked: with messageHeight 40, each row below
        // the removed one moves up 40.
        Destroy(messages[index]);
        messages.RemoveAt(index);
        for (int i = 0; i < messages.Count; i++)
        {
            // Help rows are stacked from the message template's position too.
            messages[i].transform.localPosition = copyMessage.transform.localPosition - new Vector3(0, messageHeight * i, 0);
        }
    }

    private GameObject AddMessage(GameObject copy)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        // Both kinds go under the message template's parent and stack at messageHeight, so chat
        // and help share one column.
        obj.transform.parent = copyMessage.transform.parent;
        obj.transform.localScale = Vector3.one;
        // The new row goes to the bottom: with 3 rows already there it lies 120 below the
        // template.
        obj.transform.localPosition = copyMessage.transform.localPosition - new Vector3(0, messageHeight * messages.Count, 0);
        messages.Add(obj);
        return obj;
    }

    public void setMessageBarValue(float value)
    {
        messageBar.value = value;
    }

    /// <summary>
    /// The seconds before help can be asked again; nothing at 0.
    /// </summary>
    public void setHelpCD(int cd)
    {
        // Negative values also show nothing.
        helpCD.text = cd > 0 ? cd.ToString() : string.Empty;
    }

    public void setSelfMaster(bool master)
    {
        masterObj.SetActive(master);
    }

    public void setButtonStartActive(bool active)
    {
        buttonStart.SetActive(active);
    }

    public void setButtonReadyActive(bool active)
    {
        buttonReady.SetActive(active);
    }
}
