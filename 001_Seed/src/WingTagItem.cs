using UnityEngine;

/// <summary>
/// A wing type tag; the selected one is marked.
/// </summary>
public class WingTagItem : MonoBehaviour
{
	public GameObject selObj;

	public void SetIsSel(bool sel)
	{
		selObj.SetActive(sel);
	}
}
