/*
 * Lays out chat entries as a two-column grid cloned from the hidden CopyItem and lets the whole
 * grid be dragged vertically. AddChat places each new entry by its index, and SetChatIsNew toggles
 * an entry's new badge by netId. OnDrag is reached through PrivateChatItem and moves this
 * transform only while EnableMove is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrivateChatController : MonoBehaviour {

	const float serverWidth = 165f;
	const float serverHeight = 110f;
    public Transform bottom;
    public GameObject CopyItem;
    public bool EnableMove = false;
    List<PrivateChatItem> serverList = new List<PrivateChatItem>();
	
	void Awake()
    {
        CopyItem.transform.localScale = Vector3.zero;
	}
	
	void Start () 
	{
	}
    public void AddChat(long netId, string icon, string name, string level, bool isnew = false)
    {
        int index = serverList.Count;
        GameObject newChat = Instantiate(CopyItem) as GameObject;
        newChat.transform.parent = CopyItem.transform.parent;
        newChat.transform.localScale = new Vector3(1, 1, 1);
        float x = 0f;
        float y = CopyItem.transform.localPosition.y;
        // Even indices go in the left column at x −165 and odd ones in the right at +165. Rows
        // step down 110 per pair, so index 3 lands at x 165, one row below the template.
        switch (index % 2)
        {
            case 0: x = -serverWidth;
                break;
            case 1: x = serverWidth;
                break;
        }
        y -= serverHeight * (index / 2);
        newChat.transform.localPosition = new Vector3(x, y, 1f);
        PrivateChatItem serverItem = newChat.GetComponent<PrivateChatItem>();
        serverItem.netId = netId;
        serverItem.Icon.spriteName = icon;
        serverItem.Name.text = name;
        serverItem.Level.text = level;
        // A false flag hides the badge by zero scale, while true leaves it at the template's
        // scale.
        if (isnew == false)
        {
            serverItem.New.localScale = Vector3.zero;
        }
        serverList.Add(serverItem);
	}

    public void SetChatIsNew(long netId, bool isnew)
    {
        // Only the first entry with a matching netId changes, and an unknown netId does nothing.
        for (int i = 0; i < serverList.Count; i++)
        {
            if (netId == serverList[i].netId)
            {
                if (isnew == true)
                {
                    serverList[i].New.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    serverList[i].New.localScale = Vector3.zero;
                }
                break;
            }
        }
    }

    public void OnDrag(Vector2 delate)
    {
        if (EnableMove == false)
        {
            return;
        }
        // Moves at twice the drag delta. A step that lifts the last entry above bottom is undone,
        // and local y is clamped at 0 so the grid cannot move below its start.
        transform.localPosition += new Vector3(0, delate.y * 2f, 0);
        if (serverList[serverList.Count - 1].transform.position.y > bottom.position.y)
        {
            transform.localPosition -= new Vector3(0, delate.y * 2f, 0);
        }
        if (transform.localPosition.y < 0)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        }
    }
}
