/*
 * Turns an arrow click into a fixed 10-unit drag of the shop item view, positive for the left
 * arrow.
 */
using UnityEngine;

public class ShopArrowButton : MonoBehaviour
{
	public bool LeftArrow;

	private void OnClick()
	{
		Vector2 delta = Vector2.zero;
		if (this.LeftArrow)
		{
			delta = new Vector2(10, 0);
		}
		else
		{
			delta = new Vector2(-10, 0);
		}
		Shop.Instance.objCot.OnDrag(delta);
	}
}
