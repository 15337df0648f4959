using UnityEngine;

/// <summary>
/// A day of the sign-in month: its reward, whether it is signed, and the click to sign it.
/// </summary>
public class SignItem : MonoBehaviour
{
	public int id;
	public int itemid;
	public int itemType;
	public DynamicTexture Icon;
	public UISprite bg;
	public UILabel Number;
	public UILabel name;
	public GameObject Sigeobj;
	public NGUIButtonEvent signclick;
	public GameObject doubleobj;
	public UILabel vipdesc;
}
