/*
 * Sizes a box collider and tags a button with an event string, and passes drags on to
 * Chat.Instance.messageCol so the list still scrolls.
 */
using UnityEngine;

public class ChatMessageEvent : MonoBehaviour 
{
	public BoxCollider box;
	public NGUIButtonEvent buttonEvent;

	public void SetInfo(float width, float height, string eventStr)
	{
		// The centre is offset by half the width and minus half the height, so the box extends
		// right and down from the object's origin.
		box.center = new Vector3(width / 2, - height /2 , 0);
		box.size = new Vector3(width,height,0);
		buttonEvent.Tag = eventStr;
	}

	public void OnDrag(Vector2 delta) 
	{
		Chat.Instance.messageCol.OnDrag(delta);
	}
}
