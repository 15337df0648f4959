/*
 * Lays out a carousel of cards along a shared 0-to-1 track, whose position and scale come from
 * PositionCurve and ScaleCurve. Each card holds a current (origin) value and a target value on the
 * track. The centre card sits at 0.5, its two left neighbours at 0.4 and 0.3 with the rest at 0.1,
 * and its two right neighbours at 0.6 and 0.7 with the rest at 0.9. InitScroll places cards
 * directly, ScrollTo only sets targets, and Update moves the cards each frame; once all have
 * stopped, it reports the new centre to the object given to SetParent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollCard
{
    public AnimationCurve PositionCurve;
	public AnimationCurve ScaleCurve;

	public List<ScrollCardItem> mCardList = new List<ScrollCardItem>();

	public bool mIsMoveing = false;

	private int centercard = 0;

	private GameObject delegateObj;

	public void SetParent(GameObject obj)
	{
		delegateObj = obj;
	}

	/// <summary>
	/// A new value sends SetSelectedIndex, with the index as a string, to the SetParent object, so
	/// SetParent must run before the centre can change.
	/// </summary>
	public int CenterIndex
	{
		get
		{
			return centercard;
		}

		set
		{
			if(value == centercard)
				return;

			centercard = value;

			delegateObj.SendMessage("SetSelectedIndex", value.ToString());
		}
	}

	public virtual void AddItem(ScrollCardItem item)
	{
		if(item == null)
			return;

		item.parent = this;
		item.index = mCardList.Count - 1;

		mCardList.Add(item);
	}

	public void InitScroll(int centerIndex)
	{
		// An out-of-range index falls back to 0 here, while ScrollTo ignores it.
		if(centerIndex >= mCardList.Count || centerIndex < 0)
		{
			centerIndex = 0;
		}

		for(int i = 0;i < centerIndex;i ++)
		{
            if(i == (centerIndex - 1))
            {
                mCardList[i].OriginTimeStamp = 0.4f;
            }
            else if (i == (centerIndex - 2))
            {
                mCardList[i].OriginTimeStamp = 0.3f;
            }
            else
            {
                mCardList[i].OriginTimeStamp = 0.1f;
            }

            // Origin and target are set equal, so the cards appear in place with nothing to
            // animate.
            mCardList[i].TargetTimeStamp = mCardList[i].OriginTimeStamp;
            mCardList[i].Refresh();
		}

		for(int i = centerIndex;i < mCardList.Count;i ++)
		{
			if(i == centerIndex)
			{
                mCardList[i].OriginTimeStamp = 0.5f;
			}
			else if(i == (centerIndex + 1))
			{
                mCardList[i].OriginTimeStamp = 0.6f;
			}
			else if(i == (centerIndex + 2))
			{
                mCardList[i].OriginTimeStamp = 0.7f;
			}
			else
			{
                mCardList[i].OriginTimeStamp = 0.9f;
			}

            mCardList[i].TargetTimeStamp = mCardList[i].OriginTimeStamp;
            mCardList[i].Refresh();
		}
	}

	//滚动到第几个item，前提mCardlist不为空
	public void ScrollTo(int centerIndex)
	{
		if(centerIndex >= mCardList.Count || centerIndex < 0)
		{
			return;
		}

		string str = centerIndex.ToString() + "|";
		// Example with 5 cards and centerIndex 2: the targets become 0.3, 0.4, 0.5, 0.6 and 0.7,
		// and the cards travel there over later Update calls.
		for(int i = 0;i < centerIndex;i ++)
		{
			if(i == (centerIndex - 1))
			{
                mCardList[i].TargetTimeStamp = 0.4f;
			}
			else if(i == (centerIndex - 2))
			{
                mCardList[i].TargetTimeStamp = 0.3f;
			}
			else
			{
                mCardList[i].TargetTimeStamp = 0.1f;
			}

			str += "\n";
			str += mCardList[i].TargetTimeStamp.ToString();
		}

		for(int i = centerIndex;i < mCardList.Count;i ++)
		{
			if(i == centerIndex)
			{
                mCardList[i].TargetTimeStamp = 0.5f;
			}
			else if(i == (centerIndex + 1))
			{
                mCardList[i].TargetTimeStamp = 0.6f;
			}
			else if(i == (centerIndex + 2))
			{
                mCardList[i].TargetTimeStamp = 0.7f;
			}
			else
			{
                mCardList[i].TargetTimeStamp = 0.9f;
			}

			str += "\n";
			str += mCardList[i].TargetTimeStamp.ToString();
		}
	}

	public void Update(float delta)
	{
		mIsMoveing = false;
		int centerIndex = this.CenterIndex;
		for(int i = 0;i < mCardList.Count;i ++)
		{
			int ret = mCardList[i].Update(delta);
							
			if(ret != 0)
			{
				mIsMoveing = true;
			}

            // The centre is found by exact equality with 0.5. This holds once a card settles,
            // because ScrollCardItem.Update snaps origin onto target.
            if(mCardList[i].OriginTimeStamp == 0.5f)
            {
                centerIndex = i;
            }
		}

		if(!mIsMoveing)
		{
			this.CenterIndex = centerIndex;
		}
	}

	/// <summary>
	/// Both moves are ignored while any card is moving; a step past either end is dropped by the
	/// range check in ScrollTo.
	/// </summary>
	public void MapMoveLeft()
	{
		if(mIsMoveing == true)
			return; 

		ScrollTo(CenterIndex + 1);
	}

	public void MapMoveRight()
	{
		if(mIsMoveing == true)
			return; 

		ScrollTo(CenterIndex - 1);
	}
}
