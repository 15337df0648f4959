/*
 * Represents an NPC as a SeedObject of type npc built on a Model's base model. The constructor
 * registers a handler for action 2 that tries to enter state 1, and Destroy releases the shadow
 * object and the model. NpcObjectCollider sits on NPC colliders and has an empty trigger handler.
 */
using Seed;
using profile;
using UnityEngine;

namespace Seed {
internal class NpcObject : SeedObject 
{
    public int npcId;
    public Model model;

    private GameObject shadowObject;

    public UnityEngine.Vector3 moveDir = Vector3.zero;

    public NpcObject(long netId, int npcId, Model model)
        : base(netId, npcId, ObjectType.npc, model.baseModel)
	{
		RegisterActionHandler();
        this.model = model;
	}

	private void RegisterActionHandler()
	{
        this.gameActionMgr.RegisterActionHandler(2, new GameActionMgr.GameActionHandler(StopMoveHander));
	}

	private void StopMoveHander(GameAction action)
	{
        if (!this.stateMgr.EnterState(1, action.finishHandler, action.tag, false))
		{
			// 该行为已经终止
			return;
		}
	}

	public override void Update()
	{
		base.Update();
	}
	
	public void Destroy()
	{
		App.game.resMgr.Destory(shadowObject, false, true);
		model.DestroyModel();
	}
}
}

// Attached to NPC Collider : Collider
namespace Seed {
	internal class NpcObjectCollider : MonoBehaviour {
		
		public NpcObjectCollider()
		{

		}

		void OnTriggerEnter(Collider other)
		{
		}
	}
}
