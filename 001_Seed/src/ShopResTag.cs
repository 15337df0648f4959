using UnityEngine;

/// <summary>
/// The amount the player owns of one currency the shop's goods are paid with.
/// </summary>
public class ShopResTag : MonoBehaviour
{
		public int payId;
		public int payItemId;
		public DynamicTexture icon;
		public UILabel numLab;

		public void SetInfo(ShopUIInfo.ResUIInfo info)
		{
				gameObject.transform.localScale = Vector3.one;
				payId = info.payId;
				payItemId = info.payItemId;
				icon.SetTexture(info.icon);
				numLab.text = info.num.ToString();
		}

		/// <summary>
		/// Hides a tag no longer used; SetInfo shows it again.
		/// </summary>
		public void Close()
		{
				gameObject.transform.localScale = Vector3.zero;
		}

		/// <summary>
		/// Shows num when the currency is this tag's.
		/// </summary>
		public void UpdateUI(int num, int payId, int payItemId)
		{
				if(this.payId == payId && this.payItemId == payItemId)
				{
						numLab.text = num.ToString();
				}
		}
}
