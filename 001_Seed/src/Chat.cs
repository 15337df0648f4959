/*
 * Builds the public chat screen from plain data: channel tabs from TagUI, message rows from
 * MessageUI cloned off hidden templates, and the tip of a clicked player. messageList runs oldest
 * to newest, and rows stack upward from y 0, so the newest sits lowest. SetMessage rebuilds every
 * row and resets the scroll. AddMessage pushes one row in and drops the oldest past messageMax.
 * Both end in SetTop, which works out how far the panel may scroll.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Public chat: channel tabs, the message list of the open channel (newest at the bottom, as in
/// PrivateChat) and the tip of a clicked player.
/// </summary>
public class Chat : MonoBehaviour
{
    /// <summary>
    /// Data for one row: the channel name, VIP mark, text, and the clickable spans CreateMessage
    /// hands to the row.
    /// </summary>
    public class MessageUI
    {
        public string typeName = string.Empty;
        public string vipName = string.Empty;
        public string message = string.Empty;
        public List<ChatMessage.LabelEvent> eventList = new List<ChatMessage.LabelEvent>();
    }

    public class TagUI
    {
        public string name = string.Empty;
        public int type;
    }

    public static Chat Instance = null;

    public UIInput inputLab;
    public GameObject inputObj;
    public GameObject copyMessage;
    public Transform messageTra;
    public UIPanelController messageCol;
    public UIPanel messagePanel;
    /// <summary>
    /// Only AddMessage applies this cap; SetMessage keeps every message it is given.
    /// </summary>
    public int messageMax = 30;
    public GameObject copyTag;
    public Transform tagTra;

    public GameObject roleTip;
    public UISprite roleIcon;
    public UISprite roleVip;
    public UILabel roleName;
    public UILabel roleLevel;

    /// <summary>
    /// Oldest first; index 0 is the row AddMessage drops and the row SetTop measures.
    /// </summary>
    private List<ChatMessage> messageList = new List<ChatMessage>();
    private List<ChatTag> tagList = new List<ChatTag>();

    void Awake()
    {
        Instance = this;
        // The templates are hidden by zero scale, so each clone sets its scale back to one.
        copyMessage.transform.localScale = Vector3.zero;
        copyTag.transform.localScale = Vector3.zero;
    }

    public void SetTag(List<TagUI> list, int selectType)
    {
        for (int i = 0; i < tagList.Count; i++)
        {
            Destroy(tagList[i].gameObject);
        }
        tagList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = Instantiate(copyTag) as GameObject;
            obj.transform.parent = tagTra;
            obj.transform.localScale = Vector3.one;
            // Tabs stack downward 70 units apart, with the first at y 0.
            obj.transform.localPosition = new Vector3(0, -70 * i, 0);
            ChatTag tag = obj.GetComponent<ChatTag>();
            tag.SetInfo(list[i].name, list[i].type);
            tag.Select(selectType);
            tagList.Add(tag);
        }
    }

    /// <summary>
    /// Rebuilds the list for the channel tagId; canSend shows the input.
    /// </summary>
    public void SetMessage(List<MessageUI> list, int tagId, bool canSend)
    {
        for (int i = 0; i < tagList.Count; i++)
        {
            tagList[i].Select(tagId);
        }
        inputObj.SetActive(canSend);
        for (int i = 0; i < messageList.Count; i++)
        {
            Destroy(messageList[i].gameObject);
        }
        messageList.Clear();
        foreach (MessageUI info in list)
        {
            messageList.Add(CreateMessage(info));
        }
        int offset = 0;
        // Walking newest to oldest, each row's y is its own height plus the rows below it and a 10
        // gap for each: heights 40 (older) and 30 (newer) give y 30 and 80.
        for (int i = messageList.Count - 1; i >= 0; i--)
        {
            offset += messageList[i].height;
            messageList[i].transform.localPosition = new Vector3(0, offset, 0);
            offset += 10;
        }
        SetTop();
        // Moves the list back to its start after the rebuild.
        messageCol.trans.localPosition = Vector3.zero;
    }

    public void AddMessage(MessageUI info)
    {
        ChatMessage message = CreateMessage(info);
        // The new row takes the bottom slot, the same y SetMessage gives the newest row, and each
        // older row moves up by the new row's height plus the 10 gap.
        message.transform.localPosition = new Vector3(0, message.height, 0);
        for (int i = 0; i < messageList.Count; i++)
        {
            messageList[i].transform.localPosition += new Vector3(0, message.height + 10, 0);
        }
        messageList.Add(message);
        if (messageList.Count > messageMax)
        {
            Destroy(messageList[0].gameObject);
            messageList.RemoveAt(0);
        }
        SetTop();
    }

    public void ShowRoleTip(string icon, string name, string vipIcon, int level)
    {
        roleTip.SetActive(true);
        roleIcon.spriteName = icon;
        roleVip.spriteName = vipIcon;
        roleName.text = name;
        roleLevel.text = level.ToString();
    }

    private ChatMessage CreateMessage(MessageUI info)
    {
        GameObject obj = Instantiate(copyMessage) as GameObject;
        obj.transform.parent = messageTra;
        obj.transform.localScale = Vector3.one;
        ChatMessage message = obj.GetComponent<ChatMessage>();
        message.SetInfo(info.typeName, info.vipName, info.message);
        message.AddEvent(info.eventList);
        return message;
    }

    // The scroll limit is the oldest message's top less the visible height, as in PrivateChat.
    private void SetTop()
    {
        // The oldest row's y less the visible height inside the soft edges: y 500, clip height 400
        // and softness 20 give 500 - 360 = 140, so top becomes -140; a list that fits gives 0.
        int scrollOffSet = messageList.Count == 0 ? 0 : (int)messageList[0].transform.localPosition.y - (int)(messagePanel.clipRange.w - 2 * messagePanel.clipSoftness.y);
        messageCol.top = scrollOffSet > 0 ? -scrollOffSet : 0;
    }
}
