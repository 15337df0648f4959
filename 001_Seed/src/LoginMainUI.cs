using UnityEngine;

/// <summary>
/// The login screen: the chosen server (state dot, name, load) and the start button.
/// </summary>
public class LoginMainUI : MonoBehaviour
{
	public static LoginMainUI Instance = null;

	public UISprite serverState;
	public UILabel serverNameLab;
	public UILabel serverStatusLab;
	public Transform startTra;

	void Awake()
	{
		Instance = this;
	}

	public void SetServerUI(string state, string name, string status)
	{
		serverState.spriteName = state;
		serverNameLab.text = name;
		serverStatusLab.text = status;
	}
}
