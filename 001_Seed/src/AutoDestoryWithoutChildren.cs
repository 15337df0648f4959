using UnityEngine;

/// <summary>
/// Destroys its object once no children are left under it, e.g. an effect whose parts remove
/// themselves when they end.
/// </summary>
public class AutoDestoryWithoutChildren : MonoBehaviour
{
	void Update()
	{
		if (transform.childCount == 0)
		{
			Destroy(gameObject);
		}
	}
}
