using UnityEngine;

/// <summary>
/// The log of the god tree; each entry's visit button carries the role id of its tree.
/// </summary>
public class GodTreeLogItems : MonoBehaviour
{
	/// <summary>
	/// Hides the visit buttons of the tree being looked at and shows the others.
	/// </summary>
	public void HideVisit(string roleId)
	{
		foreach (NGUIButtonEvent visit in GetComponentsInChildren<NGUIButtonEvent>(true))
		{
			visit.gameObject.SetActive(visit.Tag != roleId);
		}
	}
}
