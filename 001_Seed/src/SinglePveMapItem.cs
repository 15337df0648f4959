using UnityEngine;

/// <summary>
/// A stage button on the chapter map; its button carries the stage id. A stage not yet reachable
/// is shown locked and cannot be clicked; the selected stage carries the map's select flag.
/// </summary>
public class SinglePveMapItem : MonoBehaviour
{
	public int id;
	public int passType;

	public NGUIButtonEvent button;
	public UILabel passNameLab;
	public UILabel starNumbLab;
	public DynamicTexture icon;
	public UISprite bg;
	public SinglePveMapStarItem[] stars = new SinglePveMapStarItem[3];

	public void SetInfo(int id, string passName, int starNumb, string iconName, string bgName, bool isActive, bool isSelect, int passType, bool star1, bool star2, bool star3)
	{
		this.id = id;
		this.passType = passType;
		button.Tag = id.ToString();
		button.ButtonEnable = isActive;
		passNameLab.text = passName;
		starNumbLab.text = starNumb.ToString();
		icon.SetTexture(iconName);
		bg.spriteName = bgName;
		stars[0].SetStar(star1);
		stars[1].SetStar(star2);
		stars[2].SetStar(star3);
		if (isSelect)
		{
			Transform flag = SinglePveMap.Instance.selectFlag;
			flag.parent = transform;
			flag.localPosition = Vector3.zero;
			flag.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Drags on a stage move the map.
	/// </summary>
	void OnDrag(Vector2 delta)
	{
		SinglePveMap.Instance.OnDrag(delta);
	}
}
