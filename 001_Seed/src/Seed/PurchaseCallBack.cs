namespace Seed
{
    /// <summary>
    /// Called when the player confirms a purchase dialog.
    /// </summary>
    delegate void PurchaseCallBack();
}
