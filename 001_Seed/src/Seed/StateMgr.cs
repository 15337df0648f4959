/*
 * Keeps one object's list of active states and decides how a new state id joins it. EnterState
 * reuses a listed state with the same id. Otherwise it asks EnterCheck, which reads
 * StateRelation.relateion against every active state. It then refuses, appends a new state, or
 * swaps replaced states for new ones in place. CreateState builds the class for the id, records
 * the previous current id and calls EnterState on it; Update forwards to each listed state in
 * order.
 */
using Seed;
using System.Collections.Generic;
using UnityEngine;
namespace Seed
{
	public class StateMgr
	{
		private long netId;
		private int currentState;
		private int oldState;
		/// <summary>
		/// The id being entered while replaced states run LeaveState; it is set only on the replace
		/// path.
		/// </summary>
		private int nextState;
		private int lastState;
		private List<State> stateList = new List<State>();
		private State defaultState;
		private int objectType;
		private SeedObject owner;
		public StateMgr(long _netId, int _objectType, SeedObject owner)
		{
			this.netId = _netId;
			this.objectType = _objectType;
		}
		public int GetNextState()
		{
			return this.nextState;
		}
		public int CurrentState()
		{
			return this.currentState;
		}
		public int OldState()
		{
			return this.oldState;
		}
		public void ResetStateMgr()
		{
			this.currentState = 0;
			this.lastState = 0;
		}
		public int LastState()
		{
			return this.lastState;
		}
		/// <summary>
		/// Any 0 (refuse) pairing wins at once; otherwise ids paired with 2 are collected. With no
		/// collected ids, including an empty state list, it returns 1 (insert).
		/// </summary>
		private int EnterCheck(int id, List<int> replaceState)
		{
			foreach (State current in this.stateList)
			{
				if (StateRelation.relateion[id, current.stateId] == 0)
				{
					return 0;
				}
				if (StateRelation.relateion[id, current.stateId] == 2)
				{
					replaceState.Add(current.stateId);
				}
			}
			if (replaceState.Count > 0)
			{
				return 2;
			}
			return 1;
		}
		private State CreateState(int stateId, GameAction.ActionFinishHandler finishHandler, string tag, bool isAniLoop)
		{
			State state = null;
			switch (stateId)
			{
			case 1:
				state = new IdleState(this.netId, this, isAniLoop);
				break;
			case 2:
				state = new MoveState(this.netId, this, isAniLoop);
				break;
			case 3:
				state = new PreAttackState(this.netId, this, isAniLoop);
				break;
			case 4:
				state = new AttackState(this.netId, this, isAniLoop);
				break;
			case 5:
				state = new AttackBackState(this.netId, this, isAniLoop);
				break;
			case 6:
				state = new HurtState(this.netId, this, isAniLoop);
				break;
			case 7:
				state = new HurtContinueState(this.netId, this, isAniLoop);
				break;
			case 8:
				state = new HurtStopState(this.netId, this, isAniLoop);
				break;
			case 9:
				state = new DeadState(this.netId, this, isAniLoop);
				break;
			case 10:
				state = new NavigationState(this.netId, this, isAniLoop);
				break;
			case 11:
				state = new FallingState(this.netId, this, isAniLoop);
				break;
			case 12:
				state = new StopState(this.netId, this, isAniLoop);
				break;
			case 13:
				state = new FaintState(this.netId, this, isAniLoop);
				break;
			}
			if (state == null)
			{
				Debuger.LogError("Create state failed !");
				return null;
			}
			// tag and finishHandler are set first because states such as AttackBackState read tag
			// inside EnterState.
			state.tag = tag;
			state.finishHandler = finishHandler;
			// These are set before state.EnterState, so currentState already names the new state
			// when it runs; an unknown id returns null before touching them.
			this.lastState = this.currentState;
			this.oldState = this.currentState;
			this.currentState = stateId;
			state.EnterState();
			return state;
		}
		public bool EnterState(int stateId, GameAction.ActionFinishHandler finishHandler, string tag, bool isAniLoop = false)
		{
			// While dead (9) only id 1 may be entered; for example, a hurt (6) request during
			// death returns false.
			if (this.currentState == 9 && stateId != 1)
			{
				return false;
			}
			using (List<State>.Enumerator enumerator = this.stateList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					State current = enumerator.Current;
					if (current.stateId == stateId)
					{
						current.tag = tag;
						current.finishHandler = finishHandler;
						// Re-entering an active id keeps the same object; only IdleState also
						// takes the new loop flag.
						if (current is IdleState)
						{
							(current as IdleState).AniLoop = isAniLoop;
						}
						current.ContinueState();
						return true;
					}
				}
			}
			List<int> list = new List<int>();
			switch (this.EnterCheck(stateId, list))
			{
			case 0:
				return false;
			case 1:
			{
				State state = this.CreateState(stateId, finishHandler, tag, isAniLoop);
				if (state != null)
				{
					this.stateList.Add(state);
				}
				// Returns true whether or not CreateState produced a state.
				return true;
			}
			case 2:
				using (List<int>.Enumerator enumerator2 = list.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						int current2 = enumerator2.Current;
						int num = 0;
						using (List<State>.Enumerator enumerator3 = this.stateList.GetEnumerator())
						{
							while (enumerator3.MoveNext())
							{
								State current3 = enumerator3.Current;
								if (current3.stateId == current2)
								{
									this.nextState = stateId;
									bool flag = true;
									switch (stateId)
									{
									case 3:
									case 4:
										// Replacing with id 3 or 4 passes false to LeaveState;
										// every other id passes true.
										flag = false;
										break;
									}
									current3.LeaveState(flag);
									this.stateList.Remove(current3);
									State item = this.CreateState(stateId, finishHandler, tag, isAniLoop);
									// The new state takes the removed state's index, so a state
									// replaced at index 1 is followed by the new state at index 1.
									this.stateList.Insert(num, item);
									// The break is needed because the list was just changed, and
									// moving the enumerator on would throw.
									break;
								}
								num++;
							}
						}
					}
				}
				return true;
			}
			return false;
		}
		public void Update()
		{
			// An index loop re-reads Count each pass, so a state's Update may change the list
			// without the exception a foreach would raise.
			for (int i = 0; i < this.stateList.Count; i++)
			{
				State state = this.stateList[i];
				state.Update();
			}
		}
		public int GetObjectType()
		{
			return this.objectType;
		}
	}
}
