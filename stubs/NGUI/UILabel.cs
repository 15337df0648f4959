// Stand-in for the NGUI widget library: UILabel, a text widget, with the game's own additions
// (MultiLanguageId, SetNumber, MStarted, OnFill).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	// Headless glyphs are squares of this size, laid out from the top-left corner.
	const int GlyphSize = 18;
	const float NumberTime = 0.5f;

	bool mStarted;
	float mNumberFrom;
	float mNumberTo;
	float mNumberElapsed = -1f;
	string mNumberFormat;

	public string text { get; set; } = "";
	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;

	/// <summary>
	/// Id of the text in the language table, set on the prefab; GUIMgr replaces the text with it.
	/// </summary>
	public string MultiLanguageId = string.Empty;

	/// <summary>
	/// True once the label has started and its glyphs can be read with OnFill.
	/// </summary>
	public bool MStarted { get { return mStarted; } }

	void Start () { mStarted = true; }

	/// <summary>
	/// Counts the shown number from 'from' up or down to 'to'. '#' in the format stands for the
	/// number ("+#" shows "+12"); an empty format shows the number alone.
	/// </summary>
	public void SetNumber (float to, float from, string format)
	{
		mNumberTo = to;
		mNumberFrom = from;
		mNumberFormat = format;
		mNumberElapsed = 0f;
		ShowNumber(from);
	}

	void Update ()
	{
		if (mNumberElapsed < 0f) return;
		mNumberElapsed += Time.deltaTime;
		float t = Mathf.Clamp01(mNumberElapsed / NumberTime);
		ShowNumber(Mathf.Lerp(mNumberFrom, mNumberTo, t));
		if (t >= 1f) mNumberElapsed = -1f;
	}

	void ShowNumber (float value)
	{
		string n = ((int)System.Math.Round(value)).ToString();
		text = string.IsNullOrEmpty(mNumberFormat) ? n : mNumberFormat.Replace("#", n);
	}

	/// <summary>
	/// Emits four vertices per shown character (colour tags such as [ff0000] and [-] are not shown),
	/// in the order bottom-right, bottom-left, top-left, top-right. Lines wrap at the label's width.
	/// </summary>
	public void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		string shown = Regex.Replace(text ?? "", @"\[[0-9a-fA-F]{6}\]|\[-\]", string.Empty);
		float x = 0f;
		float top = 0f;

		foreach (char c in shown)
		{
			if (c == '\n' || (x > 0f && x + GlyphSize > width))
			{
				x = 0f;
				top -= GlyphSize;
			}
			float right = c == '\n' ? x : x + GlyphSize;
			float bottom = top - GlyphSize;

			verts.Add(new Vector3(right, bottom, 0f));
			verts.Add(new Vector3(x, bottom, 0f));
			verts.Add(new Vector3(x, top, 0f));
			verts.Add(new Vector3(right, top, 0f));
			for (int i = 0; i < 4; ++i)
			{
				uvs.Add(Vector2.zero);
				cols.Add(color);
			}
			x = right;
		}
	}
}
