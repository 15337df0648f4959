/*
 * One card on a ScrollCard track. Each frame it eases its origin value toward its target and
 * passes the curve-evaluated position and scale to the overridable Update(pos, scale).
 */
using UnityEngine;

public class ScrollCardItem
{
	public int index = 0;
    private float originTimestamp = 0;
    private float targetTimestamp = 0;

    public Transform trans;

	public ScrollCard parent;
	public int moveDir
	{
		get
		{
			// Values closer than 0.0001 count as arrived.
			if(Mathf.Abs(targetTimestamp - originTimestamp) < 0.0001f)
			{
				return 0;	
			}

			if(originTimestamp > targetTimestamp)
			{
				return -1;
			}else
			{
				return 1;
			}
		}
	}

    public float OriginTimeStamp
    {
        get
        {
            return originTimestamp;
        }

        set
        {
            originTimestamp = value;
        }
    }

    public float TargetTimeStamp
    {
        get
        {
            return targetTimestamp;
        }

        set
        {
            targetTimestamp = value;
        }
    }

	public int Update(float delta)
	{
		int dir = moveDir;

		if(dir == 0)
			return 0;

        // Speed along the track is divided by the scale curve at the current spot, so larger cards
        // move more slowly. If a step overshoots, the direction flips, the value snaps to the
        // target and the method returns 0.
        originTimestamp += delta * moveDir / parent.ScaleCurve.Evaluate(originTimestamp);

		if(moveDir != dir)
		{
			originTimestamp = targetTimestamp;
		}

		Update(parent.PositionCurve.Evaluate(originTimestamp), parent.ScaleCurve.Evaluate(originTimestamp));

		return moveDir;
	}

	public void Refresh()
	{
		Update(parent.PositionCurve.Evaluate(originTimestamp), parent.ScaleCurve.Evaluate(originTimestamp));
	}

	public void MoveToCenter()
	{
	}

	/// <summary>
	/// The base does nothing with the values; an override decides how they are applied.
	/// </summary>
	public virtual void Update(float pos, float scale)
	{
	}
}
