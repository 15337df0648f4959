/*
 * Fills the detail panel for a selected map entry. Init writes the name into every title label and
 * shows the challenge count only when its string is non-empty. It fills reward slots from
 * rewardList and hides the unused ones, and for a challenge it fills the star reward slots with
 * button ids that follow the reward ids. Init also clears SinglePveMap.Instance.moveFlag, which
 * lets the map accept drags again, so that instance must exist. The other methods toggle
 * visibility through localScale or set a label.
 */
using UnityEngine;
using System.Collections.Generic;

public class SinglePveMapInfo : MonoBehaviour
{
	public Transform frameTra;
	public Transform starFrameTra;
	
	public Transform noStarBaseTra;
	public Transform starBaseTra;
	public Transform baseFrame;
	
	public SinglePveMapInfoItem[] rewardItem = new SinglePveMapInfoItem[3];
	public SinglePveMapInfoItem[] starItem = new SinglePveMapInfoItem[2];
	
	public UILabel staminaLab;
	
	public Transform challengeTra;
	public UILabel challengeLab;
	
	public UILabel fightLab;
	
	public Transform[] sweepTra = new Transform[2];
	public UILabel sweepTimeLab;
	
	public UILabel[] titleLab = new UILabel[2];
	
	public NGUIButtonEvent enterButton;
	
	public UILabel starButtonLab;
	
	public SinglePveMapStarItem[] stars = new SinglePveMapStarItem[3];
	public SinglePveMapStarItem[] askStars = new SinglePveMapStarItem[3];
	public UILabel[] askLabel = new UILabel[3];

	public Transform askShowTra;
	
	public static SinglePveMapInfo Instance = null;
	void Awake()
	{
		Instance = this;
	}

	public void Init(bool isChallenge, string challengeName, 
		string name,
		string staminaNumb, 
		string challengeNumb, 
		string sweepNumb, 
		string fightNumb, 
		List<SinglePveMapUIInfo.MapInfoItem> rewardList, 
		List<SinglePveMapUIInfo.MapInfoItem> starList, 
		string gole1, string gole2, string gole3, 
		bool star1, bool star2, bool star3)
	{
		for(int i=0;i<titleLab.Length;i++)
		{
			titleLab[i].text = name;
		}
		this.fightLab.text = fightNumb;
		this.staminaLab.text = staminaNumb;
		// CompareTo returns 0 only for an empty string, so an empty challengeNumb hides the
		// challenge block.
		if(challengeNumb.CompareTo(string.Empty)!=0)
		{
			this.challengeTra.localScale = Vector3.one;
			this.UpdatechallengeNumb(challengeNumb);
		}
		else
		{
			this.challengeTra.localScale = Vector3.zero;
		}
		
		// rewardList can hold at most rewardItem.Length entries; the loop below hides every slot
		// past the last reward.
		for(int i=0;i<rewardList.Count;i++)
		{
			this.rewardItem[i].gameObject.transform.localScale = Vector3.one;
			this.rewardItem[i].SetInfo(i, 
				rewardList[i].itemId, 
				rewardList[i].itemType, 
				rewardList[i].iconName, 
				rewardList[i].itemName, 
				rewardList[i].bgName, 
				rewardList[i].numb, 
				rewardList[i].fragmentFlag);
		}
		for(int i=rewardList.Count;i<this.rewardItem.Length;i++)
		{
			this.rewardItem[i].gameObject.transform.localScale = Vector3.zero;
		}
		
		if(isChallenge)
		{
			for(int i=0;i<starList.Count;i++)
			{
				// Star slot ids follow the reward slots; example: with three reward items the two
				// star slots get ids 3 and 4. When isChallenge is false, the star slots keep their
				// previous contents.
				this.starItem[i].SetInfo(i+this.rewardItem.Length, 
					starList[i].itemId, 
					starList[i].itemType, 
					starList[i].iconName, 
					starList[i].itemName, 
					starList[i].bgName, 
					starList[i].numb, 
					starList[i].fragmentFlag, 
					starList[i].isGet);
			}
			this.starButtonLab.text = challengeName;
		}		
		SinglePveMap.Instance.moveFlag = false;
		
		// The same three flags fill both the main star row and the ask panel's stars, with the
		// goal texts matched by index.
		this.stars[0].SetStar(star1);
		this.stars[1].SetStar(star2);
		this.stars[2].SetStar(star3);
		
		this.askStars[0].SetStar(star1);
		this.askStars[1].SetStar(star2);
		this.askStars[2].SetStar(star3);
		
		this.askLabel[0].text = gole1;
		this.askLabel[1].text = gole2;
		this.askLabel[2].text = gole3;
	}
	
	public void UpdatechallengeNumb(string challengeNumb)
	{
		this.challengeLab.text = challengeNumb;
	}
	
	public void UpdateSweepTra(bool activeFlag)
	{
		Vector3 value = Vector3.one;
		// The scale applied to both sweep transforms is one when active and zero when not.
		if(activeFlag)	value = Vector3.one;
		else value = Vector3.zero;
		for(int i=0;i<this.sweepTra.Length;i++)
		{
			this.sweepTra[i].localScale = value;
		}
	}
	
	public void UpdateSweepButtonUITimes(int time)
	{
		this.sweepTimeLab.text = time.ToString();
	}
	
	public void SetAskShow(bool isShow)
	{
		if(isShow)
		{
			askShowTra.localScale = Vector3.one;
		}
		else
		{
			askShowTra.localScale = Vector3.zero;
		}
	}
}
