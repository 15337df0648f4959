using UnityEngine;

/// <summary>
/// A new wing shown on the model, with its effect and name.
/// </summary>
public class WingEffect : MonoBehaviour
{
	public static WingEffect Instance = null;

	public GUIModel model;
	public GUIModel effectModel;
	public UILabel Name;

	void Awake()
	{
		Instance = this;
	}
}
