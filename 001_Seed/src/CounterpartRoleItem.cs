/*
 * Fills one player row in a team room: VIP badge, portrait, level, name, server, combat value,
 * role tags, and buttons for kicking, adding a friend and inviting. Each setter shows or hides its
 * own part. resetRoleItem returns the row to an empty look so it can be reused for another player.
 * The three ID setters share targetRoleID, and each also puts the id as text on its own button's
 * tag.
 */
using System.Timers;
using UnityEngine;

public class CounterpartRoleItem : MonoBehaviour
{
    public UISprite vipLevel;
    public GameObject defaultIcon;
    public UISprite roleIcon;
    public UILabel roleLevel;
    public UILabel roleName;
    public UILabel roleServer;

    public GameObject masterObj;
    public GameObject leaderObj;
    public GameObject otherObj;
    public GameObject kickObj;
    public  long targetRoleID;

    public GameObject addFriend;
    public GameObject cannotAdd;

    public GameObject canAddObj;

    public UILabel combatNum;

    public GameObject canInvite;
    public GameObject hasInvite;

    public GameObject division;

    ///<summary>
    ///
    ///vip<=0时不显示
    ///
    ///</summary>
    public void setVipIcon(int level)
    {
        // Example: level 5 gives the sprite "vip_05" and level 12 gives "vip_12"; levels from 10
        // up use the number as it is.
        if (level <= 0)
        {
            this.vipLevel.gameObject.SetActive(false);
            return;
        }

        this.vipLevel.gameObject.SetActive(true);
        if (level < 10)
        {
            this.vipLevel.spriteName = "vip_0" + level.ToString();
        }
        else
        {
            this.vipLevel.spriteName = "vip_" + level.ToString();
        }
    }

    ///<summary>
    ///
    ///如果为空则显示默认的
    ///
    ///</summary>
    public void setRoleIcon(string icon)
    {
        // With an empty icon, only the default icon is turned on. The role icon keeps whatever
        // state it had, and resetRoleItem sets that state to hidden.
        if (string.IsNullOrEmpty(icon))
        {
            this.defaultIcon.SetActive(true);
        }
        else
        {
            if (this.defaultIcon != null)
            {
                this.defaultIcon.gameObject.SetActive(false);
            }
            roleIcon.spriteName = icon;
            this.roleIcon.gameObject.SetActive(true);
        }
    }

    public void setRoleLevel(string level)
    {
        this.roleLevel.gameObject.SetActive(true);
        // Example: "12" is shown as "Lv.12".
        this.roleLevel.text = "Lv." + level;
    }

    public void setRoleName(string name)
    {
        this.roleName.gameObject.SetActive(true);
        this.roleName.text = name;
    }

    public void setRoleServer(string server)
    {
        this.roleServer.gameObject.SetActive(true);
        this.roleServer.text = server;
    }

    

    public void setMasterActive(bool active)
    {
        this.masterObj.SetActive(active);
    }

    /// <summary>
    /// A master row shows the leader tag and hides both the other tag and the kick button. For any
    /// other row, canKick decides whether the kick button or the other tag is shown, so exactly one
    /// of the two appears.
    /// </summary>
    public void setRoleTag(bool canKick, bool master)
    {
        this.leaderObj.SetActive(master);
        if (master == true)
        {
            this.otherObj.SetActive(!master);
            this.kickObj.SetActive(!master);
        }
        else
        {
            this.kickObj.SetActive(canKick);
            this.otherObj.SetActive(!canKick);
        }
    }

    public void setButtonAddFriendActive(bool canAddFriend)
    {
        this.addFriend.SetActive(canAddFriend);
    }

    public void setKickID(long roleID)
    {
        // All three ID setters write targetRoleID, so it holds whichever id was set last.
        targetRoleID = roleID;
        kickObj.gameObject.GetComponent<NGUIButtonEvent>().Tag = roleID.ToString();
    }

    public void setFriendID(long roleID)
    {
        targetRoleID = roleID;
        addFriend.gameObject.GetComponent<NGUIButtonEvent>().Tag = roleID.ToString();
        
    }

    public void setInviteID(long roleID)
    {
        targetRoleID = roleID;
        this.canInvite.GetComponent<NGUIButtonEvent>().Tag = roleID.ToString();
    }

    public void setEnterRoomActive(bool canEnter)
    {
        // The can-enter and cannot-enter parts are always kept opposite to each other.
        this.canAddObj.SetActive(canEnter);
        this.cannotAdd.SetActive(!canEnter);
    }

    public void setCombatNum(string num)
    {
        this.combatNum.text = num;
    }

    public void setButtonInviteActive(bool can)
    {
        // The invite part and the already-invited part are always kept opposite to each other.
        this.canInvite.SetActive(can);
        this.hasInvite.SetActive(!can);
    }

    public void setDivisionActive(bool active)
    {
        this.division.SetActive(active);
    }

    /// <summary>
    /// Restores the empty row look: the default icon and the other tag are shown, and every other
    /// part in this list is hidden. Each field is null-checked first. The combat value, invite,
    /// division and room-entry parts are left unchanged.
    /// </summary>
    public void resetRoleItem()
    {
        if (this.defaultIcon != null)
        {
            this.defaultIcon.gameObject.SetActive(true);
        }
        if (this.vipLevel != null)
        {
            this.vipLevel.gameObject.SetActive(false);
        }
        if (this.roleIcon != null)
        {
            this.roleIcon.gameObject.SetActive(false);
        }
        if (this.roleLevel != null)
        {
            this.roleLevel.gameObject.SetActive(false);
        }
        if (this.roleName != null)
        {
            this.roleName.gameObject.SetActive(false);
        }
        if (this.roleServer != null)
        {   
            this.roleServer.gameObject.SetActive(false);
        }
        if (this.masterObj != null)
        {
            this.masterObj.SetActive(false);
        }
        if (this.leaderObj != null)
        {
            this.leaderObj.SetActive(false);
        }
        if (this.otherObj != null)
        {
            this.otherObj.SetActive(true);
        }
        if (this.kickObj != null)
        {
            this.kickObj.SetActive(false);
        }
        if (this.addFriend != null)
        {
            this.addFriend.SetActive(false);
        }
    }
}
