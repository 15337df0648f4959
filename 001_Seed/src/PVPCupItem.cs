/*
 * Shows one cup slot as earned or not earned by swapping its icon and dot sprites. When the slot
 * becomes earned with playanimation set, it briefly enlarges actionObject.
 */
using UnityEngine;

public class PVPCupItem : MonoBehaviour 
{
	public UILabel name;
	public UISprite icon;
	public UILabel num;
	public UISprite dot;

	public GameObject actionObject;

	public string iconGetupSprite = "competition_medal1";
	public string iconUnGetupSprite = "competition_medal1_gray";

	public void GetUp(bool isgetup,bool playanimation = false)
	{
		string spritename=string.Empty;
		// Empty sprite names are only logged. The assignments below still run.
		if(string.IsNullOrEmpty(iconGetupSprite) || string.IsNullOrEmpty(iconUnGetupSprite))
		{
			Debug.Log("icon sprite is null");
		}
		if(isgetup)
		{
			icon.spriteName = iconGetupSprite;
			dot.spriteName = "greenlight_icon";
			spritename = "star2";
		}
		else
		{
			icon.spriteName = iconUnGetupSprite;
			dot.spriteName = "graylight_icon";
			spritename = "star_gray";
		}

		if(playanimation && isgetup)
		{
			// Pops to 1.3 scale over 0.12 s. The second tween starts at 0.12 s, just as the first
			// ends, and shrinks back to 1 over 0.1 s.
			iTween.ScaleTo(actionObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1f),"time",0.12f,"islocal",true,"delay",0.0f));
			iTween.ScaleTo(actionObject,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.1f,"islocal",true,"delay",0.12f));
		}
	}
}
