/*
 * Drives a two-tab board, one tab for player messages and one for news, each held in its own
 * scroll view. setTagActive swaps which tab's highlight and frame are visible. addMessage and
 * addNews clone a template card, fill it and append it both to the scroll view and to a parallel
 * list. Those lists stay in the same order as the scroll items, which deleteMessage depends on
 * when it removes by index. The clear methods empty each scroll view and destroy the cloned cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomelandMessageBoard : MonoBehaviour
{
    //选中
    public GameObject selectOfTag1;
    public GameObject unselectOfTag1;
    public GameObject selectOfTag2;
    public GameObject unselectOfTag2;
    //frame
    public GameObject frameOfTag1;
    public GameObject frameOfTag2;
    //input
    public UIInput messageInput;
    //popularity
    public UILabel popularityLabel;
    //list
    public ScrollViewController messageScrollView;
    public HomelandMessage messageItem;
    public ScrollViewController newsScrollView;
    public HomelandNews newsItem;
    //message list
    public List<HomelandMessage> messages = new List<HomelandMessage>();
    //news list
    public List<HomelandNews> newses=new List<HomelandNews>();
    //instance
    public static HomelandMessageBoard Instance;
    void Awake()
    {
        // The static Instance always points at the most recently awakened board.
        Instance = this;
    }

    void Update()
    {
    }

    /// <summary>
    /// 获得length
    /// </summary>
    /// <returns></returns>
    public int getMessageCount()
    {
        // Returns the character count of the input box's text, not the number of messages on the
        // board.
        return messageInput.value.Length;
    }

    /// <summary>
    /// 设置tag
    /// </summary>
    /// <param name="tagNo"></param>
    public void setTagActive(int tagNo)
    {
        // Any tagNo other than 1 or 2 leaves every tab object as it is.
        if (tagNo==1)
        {
            // Tab 1: its selected sprite and frame are shown, while tab 2 shows its unselected
            // sprite and hides its frame. Tab 2 below is the mirror image.
            selectOfTag1.SetActive(true);
            unselectOfTag2.SetActive(true);
            frameOfTag1.SetActive(true);
            selectOfTag2.SetActive(false);
            unselectOfTag1.SetActive(false);
            frameOfTag2.SetActive(false);
        }
        else if(tagNo==2)
        {
            selectOfTag1.SetActive(false);
            unselectOfTag2.SetActive(false);
            frameOfTag1.SetActive(false);
            selectOfTag2.SetActive(true);
            unselectOfTag1.SetActive(true);
            frameOfTag2.SetActive(true);
        }
    }


    /// <summary>
    /// 清空message内容
    /// </summary>
    public void clearMessage()
    {
        //list 清空
        messageScrollView.clearItems();
        //item 清空
        for(int i=0;i<messages.Count;i++)
        {
            // Each cloned card is destroyed and its list entry nulled before the list itself is
            // cleared.
            Destroy(messages[i].gameObject);
            messages[i] = null;
        }
        messages.Clear();
    }

    /// <summary>
    /// 清空news内容
    /// </summary>
    public void clearNews()
    {
        //list 清空
        newsScrollView.clearItems();
        //item 清空
        for (int i = 0; i < newses.Count; i++)
        {
            Destroy(newses[i].gameObject);
            newses[i] = null;
        }
        // The news cards are destroyed the same way as the message cards.
        newses.Clear();
    }

    /// <summary>
    /// add message 
    /// </summary>
    /// <param name="iconName"></param>
    /// <param name="vipName"></param>
    /// <param name="level"></param>
    /// <param name="playerName"></param>
    /// <param name="messageTime"></param>
    /// <param name="messageContext"></param>
    /// <param name="isshow"></param>
    public void addMessage(string iconName,string vipName, int level, string playerName, string messageTime, string messageContext,int messageId,bool isshow)
    {
        //判断重复
        if(ifContainTargetMessage(messageId))
        {
            // A message whose id is already on the board is ignored, so re-adding the same ids
            // creates no copies.
            return;
        }
        GameObject temp = (GameObject)Instantiate(messageItem.gameObject);
        temp.transform.parent = messageScrollView.transform;
        temp.transform.localScale = Vector3.one;
        HomelandMessage message = temp.GetComponent<HomelandMessage>();
        message.setPlayerIcon(iconName);
        // setVipLevel hides the badge unless the name has a part after "_" that parses to a number
        // above zero.
        message.setVipLevel(vipName);
        message.setPlayerLevel(level);
        message.setPlayerName(playerName);
        message.setMessageTime(messageTime);
        message.setMessageContext(messageContext);
        // The id is stored as the delete button's tag, where the duplicate check and deleteMessage
        // read it back.
        message.setMessageId(messageId);
        message.setMessageDeleteShow(isshow);

        // The card is added to the scroll view and to messages in the same step, so both keep the
        // same index.
        messageScrollView.addItem(temp.transform);
        messages.Add(message);
    }

    /// <summary>
    /// is containtarget message
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private bool ifContainTargetMessage(int id)
    {
        for(int i=0;i<messages.Count;i++)
        {
            // Parses each card's tag back to an int, one by one.
            if(messages[i].getMessageId()==id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// add news
    /// </summary>
    /// <param name="time"></param>
    /// <param name="context"></param>
    /// <param name="roleId"></param>
    /// <param name="isshow"></param>
    public void addNews(string time,string context,long roleId,bool isshow)
    {
        // News has no duplicate check, so each call adds another card.
        GameObject temp = (GameObject)Instantiate(newsItem.gameObject);
        temp.transform.parent = newsScrollView.transform;
        temp.transform.localScale = Vector3.one;
        HomelandNews news = temp.GetComponent<HomelandNews>();

        news.setTimeContext(time);
        news.setNewsContext(context);
        // The role id goes into the visit-back button's tag as text.
        news.setNewsId(roleId);
        news.setVisitBackShow(isshow);

        newsScrollView.addItem(temp.transform);
        newses.Add(news);

    }

    /// <summary>
    /// 删除message
    /// </summary>
    /// <param name="messageId"></param>
    public void deleteMessage(int messageId)
    {
        int target = -1;
        for (int i = 0; i < messages.Count; i++)
        {
            // Tags are compared as strings, so id 7 matches the tag "7". When nothing matches,
            // target stays -1 and nothing is removed.
            if (messages[i].messageDelete.Tag == messageId.ToString())
            {
                target = i;
                break;
            }
        }
        if (target >= 0)
        {
            // The same index is used for the scroll item and the list entry, which holds because
            // addMessage adds to both together.
            messageScrollView.removeItem(target);
            messages.RemoveAt(target);
        }
    }

    /// <summary>
    /// set popularity
    /// </summary>
    /// <param name="popularity"></param>
    public void setPopularity(int popularity)
    {
        popularityLabel.text = popularity.ToString();
    }
}
