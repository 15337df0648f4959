using UnityEngine;

/// <summary>
/// What hangs over an actor in the world: name, level, health bar, VIP mark and title. It follows
/// Target at Offset every frame; Trans is where the floating damage numbers and titles are hung.
/// </summary>
public class ActorItem : MonoBehaviour
{
	public GameObject Target;
	public Vector3 Offset = Vector3.zero;

	public Transform Trans;
	public TextMesh playerName;
	public TextMesh playerLevel;
	public BloodItem Blood;
	public GameObject VIP;
	// The title object hung over the actor, when it wears one that is not text (ActorBloodFrame.AddTitle).
	[System.NonSerialized]
	public GameObject Title;
	public GameObject textBg;

	// The title in text form.
	public Transform titleTra;
	public TextMesh titleTextMesh;

	void LateUpdate()
	{
		if (Target != null)
		{
			transform.position = Target.transform.position + Offset;
		}
	}

	/// <summary>
	/// Places the text title at pos, facing the camera (euler), with the given character size.
	/// </summary>
	public void SetTitle(Vector3 pos, Vector3 euler, float characterSize, int fontSize)
	{
		titleTra.localPosition = pos;
		titleTra.eulerAngles = euler;
		titleTextMesh.characterSize = characterSize;
		titleTextMesh.fontSize = fontSize;
	}

	public void ShowTitle(bool show, string text)
	{
		titleTextMesh.text = text;
		titleTra.localScale = show ? Vector3.one : Vector3.zero;
	}
}
