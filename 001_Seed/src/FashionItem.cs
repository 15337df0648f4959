using UnityEngine;

/// <summary>
/// One costume (type 1) or weapon skin (type 2) row of the profile's fashion list; Profile fills
/// its widgets.
/// </summary>
public class FashionItem : MonoBehaviour
{
	public int type;
	public int id;
	public UILabel fashionname;
	public UILabel prop1;
	public UILabel prop2;
	public UILabel prop3;
	public UILabel money;
	public DynamicTexture moneyicon;
	public DynamicTexture icon;
	public GameObject tryobj;				//try-on button of a fashion not owned
	public NGUIButtonEvent takeonbutton;
	public NGUIButtonEvent takeoffbutton;
}
