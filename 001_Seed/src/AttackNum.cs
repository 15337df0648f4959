/*
 * Shows the combo count: Play writes the number into Num as plain text.
 */
using UnityEngine;

/// <summary>
/// The combo counter.
/// </summary>
public class AttackNum : MonoBehaviour
{
	public static AttackNum Instance = null;

	public UILabel Num;

	void Awake()
	{
		Instance = this;
	}

	public void Play(int num)
	{
		Num.text = num.ToString();
	}
}
