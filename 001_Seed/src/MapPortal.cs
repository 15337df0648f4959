using UnityEngine;

/// <summary>
/// The map portal.
/// </summary>
public class MapPortal : MonoBehaviour
{
	public static MapPortal Instance = null;

	public MapPortalItemsControl mapPortalItemsControl;

	void Awake()
	{
		Instance = this;
	}
}
