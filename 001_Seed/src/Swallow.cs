using UnityEngine;

/// <summary>
/// Feeding materials to a partner card: the same panel as FlyUp.
/// </summary>
public class Swallow : FlyUp
{
	public static new Swallow Instance = null;

	void Awake()
	{
		Instance = this;
	}
}
