// Stand-in for the DOTween plug-in (DG.Tweening): TweenCallback, what a tween calls when it ends.
namespace DG.Tweening
{
	public delegate void TweenCallback();
}
