/*
 * Fills one building card. Both buttons carry the building id as their tag, and the enter button
 * is hidden by zero scale when canEnter is false.
 */
using UnityEngine;

public class MyGuildBuildItem : MonoBehaviour {

	public UILabel 	nameLab;
	public DynamicTexture iconDy;
	public DynamicTexture iconBgDy;
	public UILabel	levelLab;
	public UILabel	descriptionLab;

	public NGUIButtonEvent  levelupEvent;
	public NGUIButtonEvent	enterEvent;

	public void SetInfo(MyGuildUIInfo.BuildInfo info)
	{
		nameLab.text = info.name;
		iconDy.SetTexture (info.icon);
		iconBgDy.SetTexture ("pet_bg");
		levelLab.text = info.level + "";
		descriptionLab.text = info.description;
		levelupEvent.Tag = info.buildId + "";
		enterEvent.Tag = info.buildId + "";
		if(info.canEnter)
		{
			enterEvent.transform.localScale = Vector3.one;
		}
		else
		{
			enterEvent.transform.localScale = Vector3.zero;
		}
	}
}
