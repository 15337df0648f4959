/*
 * Shows the purchase confirmation. Two scroll wheels pick the tens and units of the quantity, and
 * every frame the total price label is recomputed as that quantity times the price shown on the
 * embedded ShopItem.
 */
using UnityEngine;

public class ShopItemBuyConfirm : MonoBehaviour
{

		public UILabel itemTotalPriceLabel;

		public ShopItem item;

		public ScrollViewController rightScrollView;

		public ScrollViewController leftScrollView;

		public DynamicTexture resIcon;
		
		public int decadeNum = 0;
		public int unitNum = 0;
		public static ShopItemBuyConfirm Instance;
	
		void Awake ()
		{
				Instance = this;
		}

		void Start ()
		{

		}
	
		void Update ()
		{
				showItemTotalPrice ();

		}
		public void setdecadeNum (int num)
		{
				decadeNum = num;
				leftScrollView.setTargetPositionNumber (num);
		}
		public void setunitNum (int num)
		{
				unitNum = num;
				rightScrollView.setTargetPositionNumber (num);
		}

		public int getItemCount ()
		{
				decadeNum = this.leftScrollView.getTargetPositionNumber ();
				unitNum = this.rightScrollView.getTargetPositionNumber ();

				// A tens wheel at 2 and a units wheel at 3 give 23.
				return decadeNum * 10 + unitNum;
		}
		public void setItemInfo (ShopUIInfo.ItemUIInfo info, int buttonId)
		{
				this.item.SetUIInfo (info, buttonId);
				this.resIcon.SetTexture (info.resIconName);
		}

		private void showItemTotalPrice ()
		{
				// Relies on priceLab holding a plain integer, as SetUIInfo writes it; a quantity
				// of 23 at price 15 shows 345.
				this.itemTotalPriceLabel.text = (this.getItemCount () * int.Parse (this.item.priceLab.text)).ToString ();

		}

}
