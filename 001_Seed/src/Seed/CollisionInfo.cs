/*
 * Tracks, for one skill hit volume, how often each target has been hit and when, so callers can
 * cap hits at attackCount. Update advances currentRunTime and latches isLastHurt once the final
 * attack is due. Hits on objects in the Effect layer also notify the effect manager with this
 * volume's effect instance id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Seed {
internal class CollisionInfo : MonoBehaviour {

	public int skillId;
	public int skillServerId;
	public PlayerObject owner;
	
	public int attackCount;
	public float attackTimeStep;
	
	public bool isStatic = false;
	private bool isSwitch = false;

	public bool isUseLastHurt = false;
	public bool isLastHurt = false;
	private int lastHurtSkillId;

	public float currentRunTime = 0.0f;

	public int EffectInstanceId 
	{
		set 
		{
			this.effectInstanceId = value;
		}
		get 
		{
			return effectInstanceId;
		}
	}
	
	/// <summary>
	/// Keyed by target id; IsHurt compares these counts with attackCount.
	/// </summary>
	private Dictionary<long,int> hurtCountList = new Dictionary<long,int>();
	private Dictionary<long, float> lastFixedTimeList = new Dictionary<long,float>();

	private int effectInstanceId;

	public void ClearnLastFixedTimeList()
	{
		lastFixedTimeList.Clear();
	}

	/// <summary>
	/// An unknown id is recorded with time 0 and returns 0.
	/// </summary>
	public float GetLastFixedTime(long serverId)
	{
		if (lastFixedTimeList.ContainsKey(serverId))
		{
			return lastFixedTimeList[serverId];
		}
		else
		{
			lastFixedTimeList.Add(serverId,0.0f);
			return 0.0f;
		}
	}

	public void SetLastFixedTime(long serverId,float time)
	{
		lastFixedTimeList[serverId] = time;
	}

	public void ClearnhurtCountList()
	{
		hurtCountList.Clear();
	}

	public void AddHurtCount(long id)
	{
		if (hurtCountList.ContainsKey(id))
		{
			hurtCountList[id]++;
		}
		else
		{
			hurtCountList.Add(id,1);
		}
		if(gameObject.layer==LayerMask.NameToLayer("Effect"))
		{
			App.game.sceneMgr.effectManager.EffectCollisionCallBack(this.EffectInstanceId);
		}
	}

	public void DestroyEffect()
	{
		if(gameObject.layer==LayerMask.NameToLayer("Effect"))
		{
			App.game.sceneMgr.effectManager.EffectCollisionCallBack(this.EffectInstanceId);
		}
	}

	public bool IsUseLastSkill(long id)
	{
		if (this.isUseLastHurt)
		{
			// Example: attackCount 3 and attackTimeStep 0.5 make the last hit due from 1.0 seconds
			// of run time; once set, isLastHurt stays true here.
			if (currentRunTime >= (attackCount - 1)*attackTimeStep)
			{
				isLastHurt = true;
			}
			return isLastHurt;
		}
		return false;
	}

	public int GetLastSkillId()
	{
		return lastHurtSkillId;
	}

	public void SetLastSkillId(int skillId)
	{
		this.lastHurtSkillId = skillId;
	}

	public bool IsHurt(long id)
	{
		// Example with attackCount 3: a target with no entry or a count of 0, 1 or 2 can be hit,
		// one at 3 cannot; an attackCount below 1 blocks every hit.
		if (this.attackCount < 1)
		{
			return false;
		}
		if (!hurtCountList.ContainsKey(id))
		{
			return true;
		}
		else if (hurtCountList[id] < attackCount)
		{
			return true;
		}
		return false;
	}

	public void Update()
	{
		if(isStatic)
		{
			// Alternating +0.0001 and -0.0001 moves a static volume every frame while returning it
			// to its start every second frame.
			float offY = 0;
			if(isSwitch)
			{
				offY = 0.0001f;
				isSwitch = false;
			}
			else
			{
				isSwitch = true;
				offY = -0.0001f;
			}
			Vector3 oldpos = this.gameObject.transform.position;
			this.gameObject.transform.position = new Vector3(oldpos.x,oldpos.y+offY,oldpos.z);
		}
		// Each call adds the fixed timestep rounded to two decimals, for example 0.02.
		currentRunTime += (float)Math.Round(Time.fixedDeltaTime,2);
		if (currentRunTime >(attackCount - 1 )* attackTimeStep)
		{
			isLastHurt = true;
		}
	}
	
}
}
