using UnityEngine;

/// <summary>
/// A map of the portal: its picture and name, and whether it is locked (with the level that
/// opens it), open, or the current map.
/// </summary>
public class MapPortalItem : MonoBehaviour
{
	public DynamicTexture SceneBg;
	public UILabel NameLab;
	public UILabel LevelLab;
	public GameObject[] States = new GameObject[3];		//locked, open, current

	public void SetSceneBg(string icon)
	{
		SceneBg.SetTexture(icon);
	}

	public void SetName(string name)
	{
		NameLab.text = name;
	}

	public void SetLevel(string level)
	{
		LevelLab.text = level;
	}

	public void setState(int state)
	{
		for (int i = 0; i < States.Length; i++)
		{
			States[i].SetActive(i == state);
		}
	}
}
