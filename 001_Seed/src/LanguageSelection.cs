using UnityEngine;

/// <summary>
/// This script, when attached to a UIPopupList, will make it show a list of currently available languages.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// The items list is only replaced when at least one language is loaded; otherwise the
		// items set on the popup are kept.
		if (Localization.instance != null && Localization.instance.languages != null && Localization.instance.languages.Length > 0)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				// Null entries are skipped, so item positions can differ from the languages array
				// indices.
				if (asset != null) mList.items.Add(asset.name);
			}

			mList.value = Localization.instance.currentLanguage;
		}
		// The handler is registered even when no languages were listed.
		EventDelegate.Add(mList.onChange, OnChange);
	}

	void OnChange ()
	{
		// Reads the static current list, which holds the popup raising the change.
		if (Localization.instance != null)
			Localization.instance.currentLanguage = UIPopupList.current.value;
	}
}
