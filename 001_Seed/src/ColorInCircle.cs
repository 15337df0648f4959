/*
 * Ping-pongs a UISprite's color between its starting color and target at a constant rate. Start
 * computes the per-second change so that one leg lasts time seconds, or 1 second when time ≤ 0.
 * Without a UISprite the component does nothing.
 */
using UnityEngine;

public class ColorInCircle : MonoBehaviour {

	public Color target;
	public float time;

	private UISprite sprite;
	private Color oldcolor;
	private Color _target;
	private Color speed;
	private float _time;
	public const float timeB = 1;
	void Start () {

		if(this.GetComponent<UISprite>() == null)
			return;
		sprite = this.GetComponent<UISprite>();
		oldcolor = sprite.color;
		_time = time;
		if(_time <= 0.0f)
		{
			_time = timeB;
		}
		_target = target;


		speed = (target- sprite.color) / _time;
	}


	void Update () {

		if(null == sprite)
			return;

		sprite.color += speed * Time.deltaTime;
	
		float r1 = 0;
		float r2 = 0;
		float g1 = 0;
		float g2 = 0;
		float b1 = 0;
		float b2 = 0;
		float a1 = 0;
		float a2 = 0;
		// For each channel, the allowed interval is formed from the starting color and the target,
		// with the lower one as the minimum.
		if(target.r >= sprite.color.r)
		{
			r2 = target.r;
			r1 = oldcolor.r;
		}
		else
		{
			r2 = oldcolor.r; 
			r1 = target.r;
		}
		if(target.g >= sprite.color.g)
		{
			g2 =target.g;
			g1 = oldcolor.g;
		}
		else
		{
			g2 = oldcolor.g;
			g1 = target.g;
		}
		if(target.b >= sprite.color.b)
		{
			b2 = target.b;
			b1 = oldcolor.b;
		}
		else
		{
			b2 = oldcolor.b;
			b1 = target.b;
		}
		if(target.a >= sprite.color.a)
		{
			a2 = target.a;
			a1 = oldcolor.a;
		}
		else
		{
			a2 = oldcolor.a;
			a1 = target.a;
		}
		// Once any channel leaves its interval, the color snaps to the current goal, the rate
		// reverses and the goal swaps. For example, alpha going from 1 to 0 over 2 s changes by
		// -0.5/s, snaps to 0 after about 2 s, then climbs back.
		if(sprite.color.r > r2 || sprite.color.r < r1 || sprite.color.g >g2 || sprite.color.g < g1 || sprite.color.b > b2 || sprite.color.b < b1|| sprite.color.a > a2 || sprite.color.a < a1)
		{
			sprite.color = _target;
			speed *= -1;
			if(_target == target)
			{
				_target = oldcolor;
			}
			else
			{
				_target = target;
			}
		}
	}
}
