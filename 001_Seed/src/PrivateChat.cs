/*
 * Shows a chat history built from the hidden copyMessage template. Each clone is parented under
 * messageTra, filled by PrivateChatMessage.SetInfo and stacked with the newest lowest; each older
 * message sits higher by every newer message's height plus a 10-unit gap. AddMessage appends one
 * message and drops the oldest once the list passes messageMax, while SetMessage rebuilds the
 * whole list. Both then set messageCol.top from how far the oldest message rises above the panel's
 * usable clip height, so the scroll range covers the overflow.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrivateChat : MonoBehaviour
{
	public UIInput input;
	public UISprite iconSpr;
	public UISprite vipIconSpr;
	public UILabel levelLab;
    public class MessageUI
    {
        public bool isMyMessage = false;
        public string baseInfo = string.Empty;
        public string message = string.Empty;
    }
    public GameObject copyMessage;
    public Transform messageTra;
    public List<PrivateChatMessage> messageList;
    public UIPanelController messageCol = null;
    public UIPanel messagePanel;
    public int messageMax = 30;

    public GameObject obj;

    public static PrivateChat Instance = null;
	void Awake()
	{
		Instance = this;

        // Zero scale hides the template; each clone is set back to scale one after instantiation.
        copyMessage.transform.localScale = Vector3.zero;
	}

    //设置 ui 显示;
    public void SetUI(string icon ,string vipIcon ,int level)
    {
    	iconSpr.spriteName = icon;

        if (!string.IsNullOrEmpty (vipIcon))
        {
        	vipIconSpr.transform.localScale = Vector3.one;
			vipIconSpr.spriteName = vipIcon;
        }
		else
		{
			vipIconSpr.transform.localScale = Vector3.zero;
		}

        levelLab.text = level.ToString ();
    }
    //添加消息
    public void AddMessage(MessageUI info)
    {
        GameObject newMessageObj = Instantiate(copyMessage) as GameObject;
        newMessageObj.transform.parent = messageTra;
        newMessageObj.transform.localScale = Vector3.one;

        PrivateChatMessage newMessage = newMessageObj.GetComponent<PrivateChatMessage>();
        newMessage.SetInfo(info.baseInfo, info.message, info.isMyMessage);
        // The new message sits at its own height, so a height of 40 gives y 40, and every existing
        // message then moves up by 50.
        newMessageObj.transform.localPosition = new Vector3(0, 0 + newMessage.height, 0);
        int offset = newMessage.height + 10;
        for (int index = 0; index < messageList.Count; index++)
        {
            messageList[index].transform.localPosition += new Vector3(0, offset, 0);
        }
        messageList.Add(newMessage);
        if (messageList.Count > messageMax)
        {
            Destroy(messageList[0].gameObject);
            messageList.Remove(messageList[0]);
        }
        // Usable height is the clip height minus the softness at both edges. With the oldest
        // message at y 600, a clip of 500 and softness of 10, this gives 600 − 480 = 120, so top
        // becomes −120; zero or less leaves top at 0.
        int scrollOffSet = (int)messageList[0].transform.localPosition.y - (int)(messagePanel.clipRange.w - 2 * messagePanel.clipSoftness.y);
        if (scrollOffSet > 0)
        {
            messageCol.top = -scrollOffSet;
        }
        else
        {
            messageCol.top = 0;
        }
    }
    //设置消息列表
    public void SetMessage(List<MessageUI> list)
    {
        for (int index = 0; index < messageList.Count; index++)
        {
            Destroy(messageList[index].gameObject);
        }
        messageList.Clear();

        foreach (var info in list)
        {
            GameObject newMessageObj = Instantiate(copyMessage) as GameObject;
            newMessageObj.transform.parent = messageTra;
            newMessageObj.transform.localScale = Vector3.one;
            newMessageObj.transform.localPosition = Vector3.zero;
            PrivateChatMessage newMessage = newMessageObj.GetComponent<PrivateChatMessage>();
            newMessage.SetInfo(info.baseInfo, info.message, info.isMyMessage);
            messageList.Add(newMessage); 
        }

        int offset = 0;
        // Top stays 0 when the list is empty, and this path does not trim the list to messageMax.
        messageCol.top = 0;
        if (messageList.Count > 0)
        {
            // Walks from newest to oldest, accumulating heights: heights 30 then 40 put the last
            // message at y 40 and the first at 40 + 10 + 30 = 80.
            for (int i = messageList.Count - 1; i >= 0; i--)
            {
                offset += messageList[i].height;
                messageList[i].transform.localPosition += new Vector3(0, offset, 0);
                offset += 10;
            }
            int scrollOffSet = (int)messageList[0].transform.localPosition.y - (int)(messagePanel.clipRange.w - 2 * messagePanel.clipSoftness.y);
            if (scrollOffSet > 0)
            {
                messageCol.top = -scrollOffSet;
            }
            else
            {
                messageCol.top = 0;
            }
        }
        messageCol.trans.localPosition = Vector3.zero;
    }
}
