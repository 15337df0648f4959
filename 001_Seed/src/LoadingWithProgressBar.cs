using UnityEngine;

/// <summary>
/// The loading screen: its own camera, the progress bar, a title, a hint and the tips line.
/// </summary>
public class LoadingWithProgressBar : MonoBehaviour
{
	public delegate void ShowLevelUp();

	public static LoadingWithProgressBar Instance = null;

	public Camera camera;
	public UISlider progressBar;
	public UILabel titleLab;
	public UILabel leftHintLab;
	public UILabel tips;
	public ShowLevelUp showlevelup;		//run when the loading screen goes away

	void Awake()
	{
		Instance = this;
	}

	public float Progress
	{
		get { return progressBar.value; }
		set { progressBar.value = value; }
	}

	public string Title
	{
		set { titleLab.text = value; }
	}

	public string LeftHint
	{
		set { leftHintLab.text = value; }
	}

	void OnDestroy()
	{
		if (showlevelup != null)
		{
			showlevelup();
		}
	}
}
