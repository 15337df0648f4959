using UnityEngine;

/// <summary>
/// The item slots of one shop page.
/// </summary>
public class ShopPage : MonoBehaviour
{
		public ShopItem[] items;
}
