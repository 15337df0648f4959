// Stand-in for the NGUI widget library: UISprite, a widget showing one sprite of an atlas.
public class UISprite : UIWidget
{
	[UnityEngine.SerializeField] float mFillAmount = 1f;
	UISpriteData mOwnSprite;

	public UIAtlas atlas;
	public string spriteName = "";

	/// <summary>
	/// Shown part of a filled sprite, from 0 to 1.
	/// </summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = UnityEngine.Mathf.Clamp01(value); }
	}

	/// <summary>
	/// The atlas entry the sprite draws. The art is absent, so a name the atlas lacks is drawn
	/// with a blank entry of the sprite's own.
	/// </summary>
	public UISpriteData GetAtlasSprite ()
	{
		UISpriteData data = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (data == null) data = mOwnSprite ?? (mOwnSprite = new UISpriteData { name = spriteName });
		return data;
	}
}
