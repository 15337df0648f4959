using UnityEngine;

/// <summary>
/// A chat line over an actor's head. With autoDestroy it goes away once destroyCountdown seconds
/// have passed: hidden (HIDE, so it can be shown again) or destroyed (DESTROY).
/// </summary>
public class ChatBubble : MonoBehaviour
{
	public enum FADE_OUT_TYPE
	{
		HIDE,
		DESTROY
	}

	public UILabel content;
	public bool autoDestroy = false;
	public float destroyCountdown = 0;
	public FADE_OUT_TYPE fadeOutType = FADE_OUT_TYPE.DESTROY;

	/// <summary>
	/// Text longer than maxLength is cut to maxLength characters.
	/// </summary>
	public void SetChatContent(string message, int maxLength)
	{
		content.text = message.Length > maxLength ? message.Substring(0, maxLength) : message;
	}

	void Update()
	{
		if (!autoDestroy || destroyCountdown <= 0)
		{
			return;
		}
		destroyCountdown -= Time.deltaTime;
		if (destroyCountdown <= 0)
		{
			if (fadeOutType == FADE_OUT_TYPE.HIDE)
			{
				transform.localScale = Vector3.zero;
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
