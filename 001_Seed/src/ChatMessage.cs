/*
 * Shows one chat line (a type sprite, an optional VIP badge and the message text) and lays
 * invisible clickable overlays over character spans so that tapping a span delivers its event
 * string. SetInfo fills the widgets, and AddEvent queues spans. Update waits until the label
 * reports MStarted and then runs StartAddEvent once. StartAddEvent reads the label's glyph
 * vertices and clones copyItem into one to three ChatMessageEvent boxes per span, depending on how
 * the span lies across lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Seed;

public class ChatMessage : MonoBehaviour 
{
	public UISprite typeSpr;
	public UISprite vip;
	public UILabel messageLab;
	public int height;
	public GameObject copyItem;
	private bool started;
	private int fontSize = 18;
	private List<LabelEvent> startEventLsit = new List<LabelEvent>();

	public void SetInfo(string typeName,string vipName, string message)
	{
		typeSpr.spriteName = typeName;
		if(!string.IsNullOrEmpty(vipName))
		{
			vip.spriteName = vipName;
			// The badge is hidden by scaling it to zero rather than by disabling it.
			vip.transform.localScale = Vector3.one;

		}else
		{
			vip.transform.localScale = Vector3.zero;
		}
		messageLab.text = message;
		// This is read after the text is assigned, so the stored height covers the wrapped
		// message.
		height =  messageLab.height;
	}

	public void AddEvent(List<LabelEvent> list)
	{
		for(int i = 0;i<list.Count;i++)
		{
			startEventLsit.Add(list[i]);
		}
	}

	void Update()
	{
		if(started)
			return;
		// OnFill needs the label to have been built first, so the overlays wait for MStarted.
		if(!messageLab.MStarted)
			return;
		StartAddEvent();
		// This is set even when no spans were queued, so spans added after this frame are never
		// laid out.
		started = true;
	}

	private void StartAddEvent()
	{
		if(startEventLsit.Count == 0)
			return;

		if(string.IsNullOrEmpty(messageLab.text))
			return;

		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<Vector2> uvs = new BetterList<Vector2>();
 		BetterList<Color32> cols = new BetterList<Color32>();
			
		// OnFill emits four vertices per character quad, so character n owns verts[4n] through
		// verts[4n+3].
		messageLab.OnFill(verts, uvs, cols);
		
		Vector3[] vertsArray = verts.ToArray();

		for(int i = 0;i<startEventLsit.Count;i++)
		{
			// For beginCharId 3 these reads are verts[13] and verts[14]; for endCharId 7 the next
			// two reads are verts[31] and verts[28].
			Vector3 pos1 = vertsArray[startEventLsit[i].beginCharId*4 + 1];
			Vector3 pos2 = vertsArray[startEventLsit[i].beginCharId*4 + 2];

			Vector3 pos3 = vertsArray[startEventLsit[i].endCharId*4 + 3];
			Vector3 pos4 = vertsArray[startEventLsit[i].endCharId*4 ];

			// When pos3 lies right of and above pos1 on both axes, one box of size (pos3 - pos1)
			// anchored at pos2 covers the span.
			if(( pos1.x < pos3.x)  && ( pos1.y < pos3.y))
			{
				GameObject obj = Instantiate(copyItem) as GameObject;
				obj.transform.parent = messageLab.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = pos2;
				ChatMessageEvent chatMessageEvent = obj.GetComponent<ChatMessageEvent>();
				chatMessageEvent.SetInfo(pos3.x - pos1.x,pos3.y - pos1.y,startEventLsit[i].eventInfo);
			}
			
			else
			{
				GameObject obj = Instantiate(copyItem) as GameObject;
				obj.transform.parent = messageLab.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = pos2;
				ChatMessageEvent chatMessageEvent = obj.GetComponent<ChatMessageEvent>();
				chatMessageEvent.SetInfo(messageLab.width - pos1.x,pos2.y - pos1.y,startEventLsit[i].eventInfo);
				
				GameObject obj2 = Instantiate(copyItem) as GameObject;
				obj2.transform.parent = messageLab.transform;
				obj2.transform.localScale = Vector3.one;
				obj2.transform.localPosition = new Vector3(0,pos3.y,0);
				ChatMessageEvent chatMessageEvent2 = obj2.GetComponent<ChatMessageEvent>();
				chatMessageEvent2.SetInfo(pos3.x,pos3.y - pos4.y,startEventLsit[i].eventInfo);

				// A full-width box starting at pos1.y is added only when pos1.y - pos3.y is at
				// most fontSize (18).
				if(pos1.y - pos3.y <= fontSize)
				{
					GameObject obj3 = Instantiate(copyItem) as GameObject;
					obj3.transform.parent = messageLab.transform;
					obj3.transform.localScale = Vector3.one;
					obj3.transform.localPosition = new Vector3(0,pos1.y,0);
					ChatMessageEvent chatMessageEvent3 = obj3.GetComponent<ChatMessageEvent>();
					chatMessageEvent3.SetInfo(messageLab.width,pos1.y - pos3.y,startEventLsit[i].eventInfo);
				}
			}
		}
	}

	/// <summary>
	/// A span of character indexes into the label text, with the string its overlay button carries.
	/// </summary>
	public class LabelEvent
	{
		public int beginCharId;
		public int endCharId;
		public string eventInfo = string.Empty;
	}
}
