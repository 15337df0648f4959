using UnityEngine;

/// <summary>
/// Makes its children (the letters of a hint) hop one after another, over and over.
/// </summary>
public class JumpObjects : MonoBehaviour
{
	public float height = 10f;
	public float time = 0.2f;
	public float interval = 0.1f;

	/// <summary>
	/// Starts the hops from the beginning.
	/// </summary>
	public void JumpBegin()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			iTween.Stop(child);
			iTween.MoveTo(child, iTween.Hash("y", child.transform.localPosition.y + height, "islocal", true, "time", time,
				"delay", interval * i, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
	}
}
