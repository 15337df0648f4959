using UnityEngine;

/// <summary>
/// A star of a wing type; the stars reached are lit.
/// </summary>
public class WingPromoteItem : MonoBehaviour
{
	public GameObject litObj;

	public void SetIsSel(bool sel)
	{
		litObj.SetActive(sel);
	}
}
