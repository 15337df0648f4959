using UnityEngine;

/// <summary>
/// An icon for two wing levels: empty (0), half (1) or full (2).
/// </summary>
public class WingLvItem : MonoBehaviour
{
	public UISprite allIcon;
	public UISprite halfIcon;

	public void SetIcon(int state)
	{
		allIcon.gameObject.SetActive(state == 2);
		halfIcon.gameObject.SetActive(state == 1);
	}
}
