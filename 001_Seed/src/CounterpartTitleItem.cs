/*
 * Shows one title row: its number, name, level and progress labels, its button tag, and the
 * sub-objects visible in each of four states. setTitleState turns the lock, reward and over groups
 * on or off for the state. Progress text stays red until the current value reaches the maximum.
 */
using UnityEngine;

public class CounterpartTitleItem : MonoBehaviour {
	
	public CounterpartState  titleState;
	
	public UILabel  titleNo;
	public UILabel  titleName;
	public UILabel  titleLevel;
	public UILabel  titleProgress;
	
	public GameObject  unlockObj;
	
	public GameObject  rewardObj;
	public GameObject  rewardLock;
	public GameObject  rewardEffect;
	
	public GameObject  overObj;
	
	public NGUIButtonEvent  button;
	public int index;
	
	/// <summary>
	/// Always returns 0, whatever the row's state or index.
	/// </summary>
	public int layer
    {
        get
        {
            return 0;
        }
    }
	
	public void setTitleNo(string text)
	{
		titleNo.text = text;
	}
	
	public void setTitleName(string text)
	{
		titleName.text = text;
	}
	
	public void setTitleLevel(string text)
	{
		titleLevel.text = text;
	}
	
	/// <summary>
	/// (3, 5) gives a red "3/5"; (5, 5) or (6, 5) gives a white label.
	/// </summary>
	public void setTitleProgress(int current, int max)
	{
		if(current < max)
		{
			titleProgress.color = Color.red;
		}
		else
		{
			titleProgress.color = Color.white;
		}
		
		string progress = current.ToString() + "/" + max.ToString();
		titleProgress.text = progress;
	}
	
	public void setEventTag(string tag)
	{
		this.button.Tag = tag;
	}
	
	public void setTitleState(CounterpartState state)
	{
		this.titleState = state;
		switch(this.titleState)
		{
		// The name text is overwritten with three question marks on separate lines, and no other
		// state restores it. setTitleName must be called again after leaving Lock.
		case CounterpartState.Lock:
			unlockObj.SetActive(true);
			titleName.text = "?" + '\n' + "?" + '\n' + "?";
			titleProgress.gameObject.SetActive(false);
			titleLevel.gameObject.SetActive(true);
			
			rewardObj.SetActive(false);
			
			overObj.SetActive(false);
			break;
			
		// Fight and Reward differ only in the reward group: here the lock shows and the effect is
		// hidden, and Reward does the reverse.
		case CounterpartState.Fight:
			unlockObj.SetActive(false);
			titleName.gameObject.SetActive(true);
			titleProgress.gameObject.SetActive(true);
			titleLevel.gameObject.SetActive(false);
			
			rewardObj.SetActive(true);
			rewardLock.SetActive(true);
			rewardEffect.SetActive(false);
			
			overObj.SetActive(false);
			break;
			
		case CounterpartState.Reward:
			unlockObj.SetActive(false);
			titleName.gameObject.SetActive(true);
			titleProgress.gameObject.SetActive(true);
			titleLevel.gameObject.SetActive(false);
			
			rewardObj.SetActive(true);
			rewardLock.SetActive(false);
			rewardEffect.SetActive(true);
			
			overObj.SetActive(false);
			break;
			
		// The whole reward group is hidden, so its lock and effect children keep whatever state
		// they had before.
		case CounterpartState.Over:
			unlockObj.SetActive(false);
			titleName.gameObject.SetActive(true);
			titleProgress.gameObject.SetActive(true);
			titleLevel.gameObject.SetActive(false);
			
			rewardObj.SetActive(false);
			
			overObj.SetActive(true);
			break;
		}
	}
}
