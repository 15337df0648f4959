using UnityEngine;

/// <summary>
/// A question with a cancel and a confirm button.
/// </summary>
public class TipBoxView : MonoBehaviour
{
	public static TipBoxView Instance = null;

	public UILabel text;
	public UILabel cancel;
	public UILabel confirm;

	void Awake()
	{
		Instance = this;
	}

	public void Initialize(string text, string cancel, string confirm)
	{
		this.text.text = text;
		this.cancel.text = cancel;
		this.confirm.text = confirm;
	}
}
