/*
 * Represents one server entry: SetUI fills its label, state sprite and optional note, stores its
 * button tag and sets its look; clicking an unselected entry asks ServerUI to make it the single
 * selection.
 */
using UnityEngine;

public class ServerUIItem : MonoBehaviour
{
	private bool isSelectFlag;

	public UILabel nameLab;

	public UISprite stateSpr;

	public Transform noteTra;

	public UILabel noteLab;

	public Transform selectTra;

	public Transform unselectTra;

	public void SetUI(string name, string stateName, string note, string tag, bool isSlt)
	{
		gameObject.GetComponent<NGUIButtonEvent>().Tag = tag;

		nameLab.text = name;

		stateSpr.spriteName = stateName;

		noteLab.text = note;

		// The note row is hidden when the note is empty.
		if (note.CompareTo(string.Empty) != 0)
		{
			noteTra.localScale = Vector3.one;
		}
		else
		{
			noteTra.localScale = Vector3.zero;
		}
		BeSelect(isSlt);
	}

	public void BeSelect(bool isSelect)
	{
		// Remembered so that OnClick ignores clicks on an already selected entry.
		isSelectFlag = isSelect;
		if (isSelect)
		{
			selectTra.localScale = Vector3.one;
			unselectTra.localScale = Vector3.zero;
		}
		else
		{
			selectTra.localScale = Vector3.zero;
			unselectTra.localScale = Vector3.one;
		}
	}

	void OnClick()
	{
		if (isSelectFlag)
		{
			return;
		}

		ServerUI.Instance.SelectItem(this);
	}
}
