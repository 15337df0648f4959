using UnityEngine;

/// <summary>
/// A star of a stage: lit when won.
/// </summary>
public class SinglePveMapStarItem : MonoBehaviour
{
	public Transform lightTra;
	public Transform darkTra;

	public void SetStar(bool isLight)
	{
		lightTra.localScale = isLight ? Vector3.one : Vector3.zero;
		darkTra.localScale = isLight ? Vector3.zero : Vector3.one;
	}
}
