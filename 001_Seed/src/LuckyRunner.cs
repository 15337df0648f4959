/*
 * Shows a pull panel's money, pull count and cost, and switches between the enabled and disabled
 * pull buttons. The status field is only reset inside this class. Once it reaches 8 or more,
 * Update sends "Runner_ShowGold" and sets it back to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class LuckyRunner : MonoBehaviour {

	public UILabel goldLable;
	public UILabel diamondLabel;

	public UILabel pullTimes;
	public UILabel costNum;
	public Transform dispull;
	public Transform pull;


	public int status;

	public List<RunnerLine> runnerLinesList = new List<RunnerLine>();
	
	public static LuckyRunner Instance = null;
	
	void Awake()
	{
		Instance = this;
	}

	// Update is called once per frame
	void Update () {
		// The check is >= 8, so a value that jumps past 8 still sends the event once and resets.
		if(status >= 8){
			Seed.App.game.guiMgr.sendEvnet("Runner_ShowGold",string.Empty);
			status = 0;
		}
	}

	public void SetPull(bool canPull){
		if(canPull){
			dispull.gameObject.SetActive(false);
			pull.gameObject.SetActive(true);
		}else{
			dispull.gameObject.SetActive(true);
			pull.gameObject.SetActive(false);
		}
	}

	public void SetTimes(string str){
		pullTimes.text = str;
	}

	public void SetCost(string num){
		costNum.text = num;
	}

	public void SetMoney(int gold, int diamond){
		goldLable.text = gold.ToString();
		diamondLabel.text = diamond.ToString ();
	}
}
