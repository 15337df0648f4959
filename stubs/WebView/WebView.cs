// Stand-in for the web-view plug-in: the component that shows the page at Url inside the given screen
// margins. Headless, it keeps what is set on it, shows nothing and logs the page it opens.
using UnityEngine;

public class WebView : MonoBehaviour
{
	public string Url;
	public int left;
	public int right;
	public int top;
	public int bottom;

	void Start()
	{
		Debug.Log("WebView opens " + Url);
	}
}
