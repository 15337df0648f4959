/*
 * Walks the actor to actorData.moveDir with the NavMeshAgent while playing "run". Each frame
 * DoUpdate checks the distance; within attackDistance it switches to "breath", stops the agent and
 * reports through finishHandler. ContinueState refreshes destination and speed when StateMgr
 * re-enters the state.
 */
using Seed;
using UnityEngine;
namespace Seed
{
	internal class NavigationState : State
	{
		public NavigationState(long netId, StateMgr mgr, bool isAniLoop) : base(netId, 10, mgr)
		{
			if (this.playerObject != null && this.playerObject.GameObjectEntity != null)
			{
				// Adds the agent through SetNavigation only if the object has none, so EnterState
				// can use navMeshAgent.
				if (this.playerObject.GameObjectEntity.GetComponent<NavMeshAgent>() == null)
				{
					this.playerObject.SetNavigation();
				}
				this.playerObject.navMeshAgent.enabled = false;
				this.playerObject.navMeshAgent.enabled = true;
			}
		}
		public override void EnterState()
		{
			base.aniController.CrossfadeAnimation("run", 0.15f, true, false, true);
			this.playerObject.navMeshAgent.speed = this.playerObject.actorData.Speed;
			this.playerObject.navMeshAgent.destination = this.playerObject.actorData.moveDir;
		}
		public override void ContinueState()
		{
			if (base.aniController.CurrentAniName != "run")
			{
				base.aniController.CrossfadeAnimation("run", 0.15f, true, false, true);
			}
			if (this.playerObject.navMeshAgent.destination != this.playerObject.actorData.moveDir)
			{
				this.playerObject.navMeshAgent.destination = this.playerObject.actorData.moveDir;
			}
			this.playerObject.navMeshAgent.speed = this.playerObject.actorData.Speed;
		}
		public override void DoUpdate()
		{
			if (this.playerObject != null)
			{
				Vector3 vector = this.playerObject.Position - this.playerObject.actorData.moveDir;
				// Squared distances avoid a square root. For example, an offset of (1,0,1) gives
				// 2, which is under attackDistance 2 squared (4), so navigation ends. The y
				// difference counts too.
				float num = vector.x * vector.x + vector.y * vector.y + vector.z * vector.z;
				if (num < this.playerObject.actorData.attackDistance * this.playerObject.actorData.attackDistance)
				{
					base.aniController.CrossfadeAnimation("breath", 0.15f, true, false, true);
					this.playerObject.navMeshAgent.Stop();
					this.finishNavigation();
				}
			}
		}
		public override void LeaveState(bool isReset = true)
		{
			this.playerObject.navMeshAgent.Stop();
		}
		private void finishNavigation()
		{
			if (this.finishHandler != null)
			{
				this.finishHandler(this.serverId, string.Empty);
			}
		}
	}
}
