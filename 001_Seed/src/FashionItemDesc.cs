using UnityEngine;

/// <summary>
/// The description that takes a fashion row's place when the row is opened; type as in
/// FashionItem.
/// </summary>
public class FashionItemDesc : MonoBehaviour
{
	public int fashionid;
	public int type;
	public UILabel description;
	public NGUIButtonEvent button;
}
