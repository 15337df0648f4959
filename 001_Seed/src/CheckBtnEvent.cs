/*
 * Toggles a check icon when the button is released and reports the new state and an index through
 * the GUI manager's event channel. It also clears the icons of the listed sibling checks.
 */
using UnityEngine;
using Seed;

[AddComponentMenu("NGUI/Seed/ButtonEvent")]
public class CheckBtnEvent : MonoBehaviour
{
	public UISprite    checkIcon;
	/// <summary>
	/// 可否取消勾选
	/// </summary>
	public bool UnCanceled = false;
	public string EventName = string.Empty;
	private string tag = string.Empty;
	/// <summary>
	/// 事件传递时带回事件名，多个checkbtnevent可以同时控制
	/// </summary>
	public string EventIndexName = string.Empty;
	public string Index = string.Empty;

	public CheckBtnEvent[] otherChecks = new CheckBtnEvent[0];

	void OnPress (bool isPressed)
	{
		if(isPressed)
		{
			return;
		}
		// With UnCanceled set, a checked box cannot be unchecked by clicking it.
		if(UnCanceled && checkIcon.enabled)
		{
			return;
		}
		checkIcon.enabled = !checkIcon.enabled;
		if(!string.IsNullOrEmpty(EventName))
		{
			// bool.ToString gives "True" or "False".
			tag = checkIcon.enabled.ToString();
			App.game.guiMgr.sendEvnet(EventName, tag);
		}
		if(!string.IsNullOrEmpty(EventIndexName))
		{
			App.game.guiMgr.sendEvnet(EventIndexName, Index);
		}
		// Siblings are cleared only visually; their own events are not sent.
		for(int i = 0,size = otherChecks.Length; i < size; i++)
		{
			if(otherChecks[i].checkIcon.enabled)
			{
				otherChecks[i].checkIcon.enabled = false;
			}
		}
	}
}
