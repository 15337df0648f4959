using UnityEngine;

/// <summary>
/// A task talk: the speakers' pictures left, middle and right, the words, and at the end the
/// reward.
/// </summary>
public class TaskTalk : TaskRewardView
{
	public static TaskTalk Instance = null;

	public GameObject TalkObj;
	public UILabel TalkVal;
	public DynamicTexture LeftSprite;
	public DynamicTexture MiddleSprite;
	public DynamicTexture RightSprite;
	public GameObject AwardObj;

	void Awake()
	{
		Instance = this;
	}
}
