/*
 * Holds the button, labels, icon and marker transforms of one tab; it has no logic of its own.
 */
using UnityEngine;

/// <summary>
/// One tab of WinTap.
/// </summary>
public class UIWinTapItem : MonoBehaviour
{
	public NGUIButtonEvent button;
	public UILabel title;
	public DynamicTexture icon;
	public Transform activeTra;		//shown while the tab is open
	public Transform lockTra;
	public UILabel lockLab;
	public Transform effectTra;		//hint effect
}
