/*
 * Concrete single-point input actions, each setting its INPUT_ACTION_ID in the constructor and
 * carrying a screen position. InputMgr builds them from touches or the mouse and queues them on
 * actionMgr; the drag action also carries a movement delta.
 */
using UnityEngine;

namespace Seed
{
	internal class InputOnePointClickAction : InputAction
	{
		public Vector3 screenPos = Vector3.zero;
		public InputOnePointClickAction()
		{
			id = INPUT_ACTION_ID.IA_ONEPOINT_CLICK;
		}
	}
	
	
	internal class InputOnePointDaggleAction : InputAction
	{
		public Vector3 screenPos = Vector3.zero;
		public Vector3 screenDeltaPos = Vector3.zero;
		public InputOnePointDaggleAction()
		{
			id = INPUT_ACTION_ID.IA_ONEPOINT_DAGGLE;
		}
	}
	
	internal class InputOnePointMoveAction : InputAction
	{
		public Vector3 screenPos = Vector3.zero;
		public InputOnePointMoveAction()
		{
			id = INPUT_ACTION_ID.IA_ONEPOINT_MOVE;
		}
	}
	
	internal class InputOnePointCanceledAction : InputAction
	{
		public Vector3 screenPos = Vector3.zero;
		public InputOnePointCanceledAction()
		{
			id = INPUT_ACTION_ID.IA_ONEPOINT_CANCELED;
		}
	}
}
