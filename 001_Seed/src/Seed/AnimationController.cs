using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Plays an actor's clips on the Animation of its model and remembers the clip playing and the
	/// target of the current attack. ownerId is the server id of the actor the model belongs to.
	/// </summary>
	[RequireComponent(typeof(Animation))]
	public class AnimationController : MonoBehaviour
	{
		public long ownerId;
		/// <summary>
		/// Speed of the attack clips ("attack1" to "attack4_back"); GetAniTimeLength shortens them
		/// by it.
		/// </summary>
		public float attackSpeed = 1f;
		/// <summary>
		/// Root motion switches: RunRootMotion asks for the model to be put back on the ground,
		/// isDamageUseRootMotion lets hurt clips move it. The clips of this build carry no root
		/// motion, so these are only kept, and CrossfadeAnimation's isRootMotion and the move
		/// collision change nothing.
		/// </summary>
		public bool RunRootMotion;
		public bool isDamageUseRootMotion;
		public SkinnedMeshRenderer skinned;

		private string currentAniName = string.Empty;
		private GameObject attackTarget;

		public string CurrentAniName
		{
			get { return currentAniName; }
		}

		void Awake()
		{
			skinned = GetComponentInChildren<SkinnedMeshRenderer>();
		}

		/// <summary>
		/// Fades to aniName over fadeLength seconds. isReplay starts the clip over when it is the one
		/// playing; isRootMotion tells whether the clip may move the model.
		/// </summary>
		public void CrossfadeAnimation(string aniName, float fadeLength, bool isLoop, bool isReplay = false, bool isRootMotion = true)
		{
			AnimationState state = animation[aniName];
			state.wrapMode = isLoop ? WrapMode.Loop : WrapMode.Once;
			state.speed = aniName.StartsWith("attack") ? attackSpeed : 1f;
			if (isReplay && currentAniName == aniName)
			{
				animation.Stop();
			}
			animation.CrossFade(aniName, fadeLength);
			currentAniName = aniName;
		}

		/// <summary>
		/// Seconds the clip plays for at its speed.
		/// </summary>
		public float GetAniTimeLength(string aniName)
		{
			AnimationState state = animation[aniName];
			if (state == null)
			{
				return 0f;
			}
			return state.length / (aniName.StartsWith("attack") ? attackSpeed : 1f);
		}

		public bool IsHasAnimationState(string aniName)
		{
			return animation[aniName] != null;
		}

		public bool IsPlaying()
		{
			return animation.isPlaying;
		}

		public GameObject GetAttackTarget()
		{
			return attackTarget;
		}

		public void SetAttackTarget(GameObject target)
		{
			attackTarget = target;
		}

		/// <summary>
		/// Whether the movement of the clips is stopped by other actors; skills that pass through
		/// them turn it off while they play. The clips move nothing here (see RunRootMotion).
		/// </summary>
		public void SetMoveCollision(bool isCollision)
		{
		}
	}
}
