/// <summary>
/// The mark on a Recharge item: none, double diamonds on the first buy, or a discount.
/// </summary>
public enum LOGOTYPE
{
	NONE,
	DOUBLE,
	DISCOUNT,
}
