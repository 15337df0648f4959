using UnityEngine;

/// <summary>
/// One visitor note; its delete button's Tag carries the message id.
/// </summary>
public class HomelandMessage : MonoBehaviour
{
	//脸部图片
	public UISprite playerIcon;
    //vip等级
    public UISprite vipLevel;
	//等级
	public UILabel playerLevel;
	//玩家名称
	public UILabel playerName;
	//留言时间
	public UILabel messageTime;
	//留言内容
	public UILabel messageContext;
	//ngui-button
	public NGUIButtonEvent messageDelete;

    #region
    /// <summary>
    /// set player icon
    /// </summary>
    /// <param name="name"></param>
	public void setPlayerIcon(string name)
    {
		playerIcon.spriteName = name;
	}

    /// <summary>
    /// set vip level
    /// </summary>
    public void setVipLevel(string name)
    {
        // Expects a name like "prefix_N" and shows the badge only when N is above zero. With no
        // underscore the badge is hidden, and a non-numeric N makes int.Parse throw.
        string[] temp = name.Split('_');
        if(temp.Length>=2&&int.Parse(temp[1])>0)
        {
            vipLevel.spriteName = name;
        }
        else
        {
            // Once hidden, the badge is not shown again by a later call with a positive level.
            vipLevel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// set player level
    /// </summary>
    /// <param name="level"></param>
	public void setPlayerLevel(int level)
    {
		playerLevel.text = level.ToString();
	}

    /// <summary>
    /// set player name
    /// </summary>
    /// <param name="name"></param>
	public void setPlayerName(string name)
    {
		playerName.text = name;
	}

    /// <summary>
    /// set message time
    /// </summary>
    /// <param name="time"></param>
	public void setMessageTime(string time)
    {
		messageTime.text = time;
	}

    /// <summary>
    /// set message context
    /// </summary>
    /// <param name="context"></param>
	public void setMessageContext(string context)
    {
		messageContext.text = context;
	}

    /// <summary>
    /// set message id
    /// </summary>
    /// <param name="id"></param>
    public void setMessageId(int id)
    {
        // The id is kept as text in the button Tag, so getMessageId and the board's delete search
        // both depend on this format.
        messageDelete.Tag = id.ToString();
    }


    /// <summary>
    /// get message id
    /// </summary>
    /// <returns></returns>
    public int getMessageId()
    {
        return int.Parse(messageDelete.Tag);
    }

    /// <summary>
    /// set message delete show
    /// </summary>
    /// <param name="isshow"></param>
    public void setMessageDeleteShow(bool isshow)
    {
        messageDelete.gameObject.SetActive(isshow);
    }
    #endregion
}
