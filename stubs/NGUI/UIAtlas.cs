// Stand-in for the NGUI widget library: UIAtlas, the list of sprites packed into one texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	/// <summary>
	/// The sprite of that name, or null when the atlas has none.
	/// </summary>
	public UISpriteData GetSprite (string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}
