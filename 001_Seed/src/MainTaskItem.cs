using UnityEngine;

/// <summary>
/// A task row of the main screen's task list; its button carries the task id.
/// </summary>
public class MainTaskItem : MonoBehaviour
{
	public UILabel Name;
	public UILabel Desc;
	public UISprite TagBg;				//accepted, in progress or done
	public GameObject effectobj;		//a task that can be handed in
	public NGUIButtonEvent button;

	private int itemID;

	public int ItemID
	{
		get { return itemID; }
		set
		{
			itemID = value;
			button.Tag = value.ToString();
		}
	}

	/// <summary>
	/// Bounces the row when its task has just been completed.
	/// </summary>
	public void Play()
	{
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic));
	}
}
