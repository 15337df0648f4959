// Stand-in for the NGUI widget library: Localization, the scene's choice among the language files.
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	/// <summary>
	/// The scene's Localization, or null when it has none.
	/// </summary>
	static public Localization instance { get { return mInstance; } }

	public TextAsset[] languages;

	string mLanguage;

	/// <summary>
	/// Name of the chosen language file; the first file until one is chosen.
	/// </summary>
	public string currentLanguage
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage) && languages != null && languages.Length > 0 && languages[0] != null)
				mLanguage = languages[0].name;
			return mLanguage;
		}
		set { mLanguage = value; }
	}

	void Awake () { mInstance = this; }

	void OnDestroy () { if (mInstance == this) mInstance = null; }
}
