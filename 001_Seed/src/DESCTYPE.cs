/// <summary>
/// The description of a Recharge item: a month card, a coin package bought for the first time, or
/// a coin package.
/// </summary>
public enum DESCTYPE
{
	MONTHCARD,
	COINPACKAGE_FIRST,
	COINPACKAGE,
}
