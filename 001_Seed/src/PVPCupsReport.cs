/*
 * Animates two fill bars that sit between three cups. Progress runs on a 0 to 2 scale: bar 0
 * covers 0 to 1 and bar 1 covers 1 to 2. SetTotalProcess resets the cups and starts one bar.
 * Update then moves that bar's fillAmount toward its goal at the full distance per second, so each
 * leg takes about one second. FinishProcess lights or dims the cup at the bar's edge and, when the
 * overall goal lies on the other bar, chains to it.
 */
using UnityEngine;

public class PVPCupsReport : MonoBehaviour 
{
	public PVPCupItem[] Cups = new PVPCupItem[3];
	public UISprite[] Process = new UISprite[2];
	public UILabel RewardCoin;
	public UILabel RewardReputation;
	public UILabel RewardHonour;
	public UILabel TotalCups;

	public Transform Title_Win;
	public Transform Title_Lose;

	public Transform Sign;
	public UILabel SignLabel;

	private float processGoalValue;
	private float processValue;

	/// <summary>
	/// -1 means no bar is animating. Otherwise this is the index into Process.
	/// </summary>
	private int processId = -1;
	/// <summary>
	/// The overall goal on the 0 to 2 scale, used to decide whether to chain to the other bar.
	/// </summary>
	private float processTotalValue;

	public static PVPCupsReport Instance = null;
	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{
	}
	
	void Update () 
	{
		if(processId >= 0)
		{
			// Moves only while the bar is short of its goal in the direction of travel. A
			// processValue of 0 fails both tests, so the bar stays still and FinishProcess is
			// never called.
			if(
				(processValue > 0 && Process[processId].fillAmount < processGoalValue) || 
				(processValue < 0 && Process[processId].fillAmount > processGoalValue)
			)
			{
				Process[processId].fillAmount += processValue * Time.deltaTime;
				if( 
					(processValue > 0 && Process[processId].fillAmount >= processGoalValue) ||
					(processValue < 0 && Process[processId].fillAmount <= processGoalValue)
				)
				{
					// Clamps any overshoot from the last frame's step.
					Process[processId].fillAmount = processGoalValue;
					FinishProcess(processId);
				}
			}
		}
	}

	private void SetProcess(int processId,float currentValue,float goalValue)
	{
		Process[processId].fillAmount = currentValue;
		this.processId = processId;
		
		processGoalValue = goalValue;
		// Signed distance, used as speed per second. For example, 0.2 to 0.8 gives 0.6 per second,
		// which takes about 1 s.
		processValue = goalValue - currentValue;
	}

	private void FinishProcess(int processId)
	{
		this.processId = -1;
		if(processValue > 0)
		{
			// A bar filled exactly to 1 lights the cup after it: bar 0 lights cup 1 and bar 1
			// lights cup 2.
			if(Process[processId].fillAmount == 1)
			{
				Cups[processId + 1].GetUp(true,true);
			}

			// For a goal of 1.5, bar 0 stops at 1 and then bar 1 runs from 0 to 0.5.
			if(processId == 0 && processTotalValue > 1)
			{
				SetProcess(1,0,processTotalValue - 1);
			}
		}
		else
		{
			// A bar emptied to 0 dims the cup at its start, so an empty bar 1 dims cup 1.
			if(Process[processId].fillAmount <= 0)
			{
				Cups[processId].GetUp(false,true);
			}

			// Falling below 1: once bar 1 reaches 0, bar 0 runs down from 1 to the total.
			if(processId == 1 && processTotalValue < 1)
			{
				SetProcess(0,1,processTotalValue);
			}
		}
	}

	public void SetTotalProcess(float currentValue,float goalValue)
	{
		// Cup 0 is always shown as earned. The other cups and both bars are cleared before one bar
		// is set.
		Cups[0].GetUp(true,false);
		Cups[1].GetUp(false,false);
		Cups[2].GetUp(false,false);
		Process[0].fillAmount = 0;
		Process[1].fillAmount = 0;
		
		// Rising: starting at or above 1 means bar 0 is shown full with cup 1 lit, and only bar 1
		// animates.
		if(goalValue >= currentValue)
		{
			if(currentValue < 1)
			{
				SetProcess(0,currentValue,goalValue > 1 ? 1 : goalValue);
			}
			else
			{
				Process[0].fillAmount = 1;
				Cups[1].GetUp(true,false);
				SetProcess(1,currentValue - 1,goalValue - 1);
			}
		}
		else
		{
			// Falling from above 1: bar 0 is shown full and bar 1 animates down to goal - 1, or to
			// 0 if the goal is at or below 1.
			if(currentValue > 1)
			{
				Process[0].fillAmount = 1;
				Cups[1].GetUp(true,false);
				SetProcess(1,currentValue - 1,goalValue > 1 ? goalValue - 1 : 0);
			}
			else
			{
				SetProcess(0,currentValue,goalValue);
			}
		}

		// Set last, and read only when a bar finishes in some later frame.
		processTotalValue = goalValue;
	}
}
