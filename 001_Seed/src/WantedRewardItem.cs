using UnityEngine;

/// <summary>
/// A reward of a wanted rank tier; its tag is "id,type".
/// </summary>
public class WantedRewardItem : MonoBehaviour
{
	public DynamicTexture icon;
	public UILabel numbLab;
	public NGUIButtonEvent buttonEvent;
}
