using UnityEngine;

/// <summary>
/// A UITexture whose texture is named by an icon asset name (from the data tables) and loaded on
/// demand; an empty name clears it.
/// </summary>
public class DynamicTexture : UITexture
{
	public string TextureName = string.Empty;

	/// <summary>
	/// Tint of the whole texture, e.g. grey for a claimed reward.
	/// </summary>
	public Color mColor
	{
		get { return color; }
		set { color = value; }
	}

	public void SetTexture(string name)
	{
		TextureName = name;
		Load();
	}

	/// <summary>
	/// Shows a texture that was not loaded by name, e.g. a downloaded avatar.
	/// </summary>
	public void SetTexture(Texture texture)
	{
		TextureName = string.Empty;
		mainTexture = texture;
	}

	/// <summary>
	/// Loads the texture named by TextureName, the way other views load "name.png" textures.
	/// </summary>
	public void Load()
	{
		if (string.IsNullOrEmpty(TextureName))
		{
			mainTexture = null;
			return;
		}
		mainTexture = Seed.App.game.resMgr.Instantiate(TextureName + ".png", false) as Texture;
	}
}
