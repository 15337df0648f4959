using UnityEngine;

/// <summary>
/// Where to find more tasks.
/// </summary>
public class TaskGuide : MonoBehaviour
{
	public static TaskGuide Instance = null;

	public NGUIButtonEvent evt1;		//the branch tasks

	void Awake()
	{
		Instance = this;
	}
}
