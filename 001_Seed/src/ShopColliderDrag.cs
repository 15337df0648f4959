/*
 * Forwards drags on this collider to the shop item view.
 */
using UnityEngine;

public class ShopColliderDrag : MonoBehaviour
{
	private void OnDrag(Vector2 delta)
	{
		Shop.Instance.objCot.OnDrag(delta);
	}
}
