// Stand-in for the DOTween plug-in (DG.Tweening): Ease, the curve a tween follows.
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InOutElastic
	}
}
