/*
 * Creates particle effects from table or skill data, places them at a model, a hook bone or a
 * world position, and tracks each one in a dictionary keyed by its GameObject instance ID. That ID
 * is the handle CreateSkillEffect returns and that GetEffect, DestroyEffect and
 * EffectCollisionCallBack take. Update must run every frame. It counts down auto-destroy timers,
 * ends effects that reach their tween target, steers tracking and following effects, and adds
 * timed trigger box colliders. Removal from Update and EffectCollisionCallBack goes through
 * DestroyEffect, which frees the object through the resource manager and drops the entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Seed
{
	internal class EffectManager
	{
		/// <summary>
		/// Live effects keyed by the GetInstanceID of their root object; Dictionary.Add throws on a
		/// repeated key, so each created object is registered once.
		/// </summary>
		private Dictionary<int, Effect> effectDic = new Dictionary<int, Effect>();

		/// <summary>
		/// Scratch list reused by Update, which collects ids here because DestroyEffect removes
		/// entries from effectDic and a dictionary cannot change while it is being enumerated.
		/// </summary>
		private List<int> removeEffectId = new List<int>();

		public EffectManager()
		{
		}

		/// <summary>
		/// Scales only motion values (start speed, gravity, velocities, forces), not particle sizes
		/// as ParticleScaler does; a null object is ignored.
		/// </summary>
		private void autoAdjustEffectScale(GameObject go, float scaleFactor)
		{
			if (go == null)
			{
				return;
			}
			ParticleSystem[] componentsInChildren = go.GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				ParticleSystem particleSystem = componentsInChildren[i];
				particleSystem.startSpeed *= scaleFactor;
				particleSystem.gravityModifier *= scaleFactor;
			}
			ParticleEmitter[] componentsInChildren2 = go.GetComponentsInChildren<ParticleEmitter>();
			ParticleAnimator[] componentsInChildren3 = go.GetComponentsInChildren<ParticleAnimator>();
			ParticleEmitter[] array = componentsInChildren2;
			for (int j = 0; j < array.Length; j++)
			{
				ParticleEmitter particleEmitter = array[j];
				particleEmitter.worldVelocity *= scaleFactor;
				particleEmitter.localVelocity *= scaleFactor;
				particleEmitter.rndVelocity *= scaleFactor;
			}
			ParticleAnimator[] array2 = componentsInChildren3;
			for (int k = 0; k < array2.Length; k++)
			{
				ParticleAnimator particleAnimator = array2[k];
				particleAnimator.force *= scaleFactor;
				particleAnimator.rndForce *= scaleFactor;
			}
		}

		/// <summary>
		/// Attaches a table-defined effect to a model. hookType 0 puts it at the base model's
		/// origin, 3 puts it at a named hook, and any other value leaves it where the resource
		/// manager instantiated it. Returns null if instantiation fails.
		/// </summary>
		public GameObject CreateModelEffect(int effectId, Model model)
		{
			s_effect_info.s_effect_info_data dataById = s_effect_info.GetDataById(effectId);
			GameObject gameObject = App.game.resMgr.Instantiate(dataById.resName, false) as GameObject;
			if (gameObject == null)
			{
				return null;
			}
			CommonTools.SetSysParticleQulity(gameObject);
			switch (dataById.hookType)
			{
			case 0:
			{
				gameObject.transform.parent = model.baseModel.transform;
				gameObject.transform.localPosition = Vector3.zero;
				break;
			}
			case 3:
			{
				gameObject.transform.parent = model.GetHookTransform(dataById.hookName);
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
				break;
			}
			}
			Effect effect = new Effect();
			// Only destoryType 1 turns on the timed removal in Update; destroyTime is copied
			// either way.
			if (dataById.destoryType == 1)
			{
				effect.isAutoDestroy = true;
			}
			effect.destroyTime = dataById.destoryTime;
			effect.self = gameObject;
			// Scale is always applied here, and ParticleScaler is told to leave the transform
			// alone because the local scale was just set; with sizeX 2 the scale becomes (2,2,2)
			// and start speed, size and gravity double.
			effect.self.transform.localScale = new Vector3(dataById.sizeX, dataById.sizeX, dataById.sizeX);
			ParticleScaler particleScaler = effect.self.AddComponent<ParticleScaler>();
			particleScaler.Scale(dataById.sizeX, false);
			this.effectDic.Add(gameObject.GetInstanceID(), effect);
			return gameObject;
		}

		/// <summary>
		/// Like CreateModelEffect, but places the effect by world position or owner. hookType 0
		/// sets the world position pos, 3 parents it to an owner hook, and 4 parents it to the
		/// owner at the table offset hookPosX/Y/Z. Scaling is skipped when sizeX is exactly 1.
		/// </summary>
		public GameObject CreateEffect(int effectId, Vector3 pos, PlayerObject owner, bool useObjectPool = true)
		{
			s_effect_info.s_effect_info_data dataById = s_effect_info.GetDataById(effectId);
			GameObject gameObject = App.game.resMgr.Instantiate(dataById.resName, false) as GameObject;
			if (gameObject == null)
			{
				return null;
			}
			CommonTools.SetSysParticleQulity(gameObject);
			switch (dataById.hookType)
			{
			case 0:
			{
				gameObject.transform.position = pos;
				break;
			}
			case 3:
			{
				gameObject.transform.parent = owner.model.GetHookTransform(dataById.hookName);
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
				break;
			}
			case 4:
			{
				gameObject.transform.parent = owner.GameObjectTransform;
				gameObject.transform.localPosition = new Vector3(dataById.hookPosX, dataById.hookPosY, dataById.hookPosZ);
				break;
			}
			}
			gameObject.SetActive(true);
			Effect effect = new Effect();
			if (dataById.destoryType == 1)
			{
				effect.isAutoDestroy = true;
			}
			effect.destroyTime = dataById.destoryTime;
			effect.self = gameObject;
			effect.useObjectPool = useObjectPool;
			if (dataById.sizeX != 1f)
			{
				effect.self.transform.localScale = new Vector3(dataById.sizeX, dataById.sizeX, dataById.sizeX);
				ParticleScaler particleScaler = effect.self.AddComponent<ParticleScaler>();
				particleScaler.Scale(dataById.sizeX, false);
			}
			this.effectDic.Add(gameObject.GetInstanceID(), effect);
			return gameObject;
		}

		/// <summary>
		/// Returns the effect's instance ID as its handle. Returns 0 when owner, its entity or
		/// effectInfo is null, when showLevel exceeds 3, or when the resource fails to load.
		/// </summary>
		public int CreateSkillEffect(int skillId, int skillServerId, SEffectInfo effectInfo, PlayerObject owner, GameObject targetObj = null, bool isAutoAdjustScale = false)
		{
			if (owner == null || owner.GameObjectEntity == null || effectInfo == null || effectInfo.showLevel > 3)
			{
				return 0;
			}
			GameObject gameObject = App.game.resMgr.Instantiate(effectInfo.resName, false) as GameObject;
			if (gameObject == null)
			{
				return 0;
			}
			CommonTools.SetSysParticleQulity(gameObject);
			gameObject.layer = LayerMask.NameToLayer("Effect");
			// Owners with a negative serverId and a ModelScale other than 1 get the whole effect,
			// transform included, scaled by that ModelScale.
			if (owner.actorData.serverId < 0L && owner.actorData.ModelScale != 1f)
			{
				ParticleScaler particleScaler = gameObject.AddComponent<ParticleScaler>();
				particleScaler.Scale(owner.actorData.ModelScale, true);
			}
			if (effectInfo.hookType == SEffectInfo.EffecthookType.HOOK)
			{
				// HOOK copies the hook's position once and stays unparented, while HOOKFOLLOW
				// parents to the hook so the effect moves with it.
				gameObject.transform.position = owner.model.GetHookTransform(effectInfo.hookName).position;
			}
			else if (effectInfo.hookType == SEffectInfo.EffecthookType.HOOKFOLLOW)
			{
				gameObject.transform.parent = owner.model.GetHookTransform(effectInfo.hookName);
				gameObject.transform.localPosition = effectInfo.definePos;
				gameObject.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
			}
			else if (effectInfo.hookType == SEffectInfo.EffecthookType.DEFINE)
			{
				// Parenting and then unparenting places the effect at definePos in the owner's
				// local space; setting transform.parent keeps the world position, so the effect
				// then stays put while the owner moves.
				gameObject.transform.parent = owner.GameObjectTransform;
				gameObject.transform.localPosition = effectInfo.definePos;
				gameObject.transform.parent = null;
			}
			else if (effectInfo.hookType == SEffectInfo.EffecthookType.DEFINEFOLLOW)
			{
				// DEFINEFOLLOW stays parented to the owner and copies the owner's local rotation.
				gameObject.transform.parent = owner.GameObjectTransform;
				gameObject.transform.localPosition = effectInfo.definePos;
				gameObject.transform.localEulerAngles = owner.GameObjectTransform.localEulerAngles;
			}
			gameObject.SetActive(true);
			Effect effect = new Effect();
			effect.skillId = skillId;
			effect.skillServerId = skillServerId;
			effect.isAutoDestroy = effectInfo.isAutoDestroy;
			effect.destroyTime = effectInfo.destroyTime;
			effect.self = gameObject;
			effect.owner = owner;
			effect.bcInfo = effectInfo.boxCollisionInfo;
			effect.isCollisionDestroy = effectInfo.isCollisionDestroy;
			effect.lockType = effectInfo.lockType;
			effect.targetObj = targetObj;
			effect.FollowSpeed = effectInfo.speed;
			effect.definePos = effectInfo.definePos;
			effect.distance = effectInfo.distance;
			effect.speed = effectInfo.speed;
			effect.hasTarget = (null != targetObj);
			// The result includes the root transform, so the root and every child end up on the
			// Effect layer.
			Transform[] componentsInChildren = gameObject.GetComponentsInChildren<Transform>();
			for (int j = 0; j < componentsInChildren.Length; j++)
			{
				Transform rootObj = componentsInChildren[j];
				rootObj.gameObject.layer = LayerMask.NameToLayer("Effect");
			}
			Transform[] array = componentsInChildren;
			for (int i = 0; i < array.Length; i++)
			{
				Transform transform = array[i];
				// hookDic maps child names to transforms for the box collider parents looked up in
				// Update; when names repeat, the first one found wins.
				if (!effect.hookDic.ContainsKey(transform.gameObject.name))
				{
					effect.hookDic.Add(transform.gameObject.name, transform);
				}
			}
			// TARGETPOSITION drops the effect onto the target's position raised by definePos.y;
			// without a target, the effect stays in place facing the owner's way.
			if (effectInfo.lockType == SEffectInfo.EffecLockType.TARGETPOSITION)
			{
				gameObject.transform.forward = owner.GameObjectTransform.forward;
				if (null != targetObj)
				{
					gameObject.SetActive(false);
					gameObject.transform.position = targetObj.transform.position + new Vector3(0f, effectInfo.definePos.y, 0f);
					gameObject.SetActive(true);
				}
			}
			else if (effectInfo.lockType == SEffectInfo.EffecLockType.TARGETDIRECTION)
			{
				gameObject.SetActive(false);
				Vector3 position = Vector3.zero;
				// Aims at the target's position plus its CharacterController centre, with the
				// centre scaled by the target's x scale.
				if (null != targetObj)
				{
					CharacterController component = targetObj.GetComponent<CharacterController>();
					if (null != component)
					{
						position = targetObj.transform.position + component.center * targetObj.transform.localScale.x;
					}
					Vector3 direction = new Vector3(position.x - gameObject.transform.position.x, position.y - gameObject.transform.position.y, position.z - gameObject.transform.position.z);
					gameObject.transform.forward = direction;
				}
				else
				{
					gameObject.transform.forward = owner.GameObjectTransform.forward;
				}
				// With a positive distance, the effect tweens that far along its forward
				// direction, and targetPos is recorded so Update removes the effect once it is
				// within 0.1 units of that point.
				if (effectInfo.distance > 0f)
				{
					position = gameObject.transform.position + gameObject.transform.forward * effectInfo.distance;
					effect.targetPos = position;
					SeedTween.MoveTo(gameObject, position, effectInfo.speed, 1, null);
				}
				gameObject.SetActive(true);
			}
			else if (effectInfo.lockType == SEffectInfo.EffecLockType.TARGETTRACK)
			{
				gameObject.transform.forward = owner.GameObjectTransform.forward;
				PlayerObject playerObject = null;
				if (null != targetObj)
				{
					playerObject = targetObj.GetComponent<PlayerObjectCollider>().owner;
				}
				// A missing target, or one with HP 0 or below, makes the effect fly straight ahead
				// for distance. A live target turns both owner and effect to face it, and Update
				// then steers the effect every frame.
				if (null == targetObj || playerObject.actorData.HP <= 0)
				{
					if (effectInfo.distance > 0f)
					{
						Vector3 position2 = Vector3.zero;
						position2 = owner.Position + gameObject.transform.forward * effectInfo.distance;
						effect.targetPos = position2;
						SeedTween.MoveTo(gameObject, position2, effectInfo.speed, 1, null);
					}
				}
				else
				{
					// Y is zeroed before normalizing so the facing stays level; a target 3 units
					// ahead and 4 above gives the direction (0,0,1).
					Vector3 vector2 = new Vector3(targetObj.transform.position.x - gameObject.transform.position.x, 0f, targetObj.transform.position.z - gameObject.transform.position.z);
					vector2.Normalize();
					owner.GameObjectTransform.forward = vector2;
					gameObject.transform.forward = vector2;
				}
			}
			else if (effectInfo.lockType == SEffectInfo.EffecLockType.PLAYERTRACK)
			{
				// PLAYERTRACK ignores any target and flies distance along the owner's facing.
				gameObject.transform.forward = owner.GameObjectTransform.forward;
				if (effectInfo.distance > 0f)
				{
					Vector3 position3 = Vector3.zero;
					position3 = gameObject.transform.position + gameObject.transform.forward * effectInfo.distance;
					effect.targetPos = position3;
					SeedTween.MoveTo(gameObject, position3, effectInfo.speed, 1, null);
				}
			}
			else if (effectInfo.lockType == SEffectInfo.EffecLockType.TARGETFOLLOW && null != targetObj)
			{
				// TARGETFOLLOW snaps onto the target now and is snapped again every frame by
				// Update, with its local height forced to definePos.y.
				gameObject.SetActive(false);
				gameObject.transform.position = targetObj.transform.position;
				gameObject.SetActive(true);
				Vector3 localPosition = gameObject.transform.localPosition;
				localPosition.y = effectInfo.definePos.y;
				gameObject.transform.localPosition = localPosition;
			}
			this.effectDic.Add(gameObject.GetInstanceID(), effect);
			if (isAutoAdjustScale && owner != null && owner.GameObjectEntity != null)
			{
				SkinnedMeshRenderer skinnedMeshRenderer = null;
				PlayerObject playerObject2 = owner as PlayerObject;
				if (playerObject2 != null)
				{
					skinnedMeshRenderer = owner.hurtSmr;
				}
				if (skinnedMeshRenderer != null)
				{
					// Picks the strictly largest extent of the owner's hurt mesh bounds and scales
					// motion by it times a per-axis constant; extents (0.5, 1.2, 0.4) give 1.2 ×
					// 0.833 ≈ 1.0. If the two largest extents tie, no branch matches and nothing
					// is scaled.
					Vector3 extents = skinnedMeshRenderer.bounds.extents;
					if (extents.x > extents.y && extents.x > extents.z)
					{
						this.autoAdjustEffectScale(gameObject, extents.x * 1.912f);
					}
					if (extents.y > extents.x && extents.y > extents.z)
					{
						this.autoAdjustEffectScale(gameObject, extents.y * 0.833f);
					}
					if (extents.z > extents.x && extents.z > extents.y)
					{
						this.autoAdjustEffectScale(gameObject, extents.z * 2.058f);
					}
				}
			}
			if (!string.IsNullOrEmpty(effectInfo.soundName))
			{
				// An AudioSource already on the prefab is reused, otherwise one is added; Stop
				// silences whatever it was playing before the clip starts.
				AudioSource audioSource = gameObject.GetComponent<AudioSource>();
				if (null == audioSource)
				{
					audioSource = gameObject.AddComponent<AudioSource>();
				}
				AudioClip audioClip = App.game.sceneMgr.soundManager.GetAudioClip(effectInfo.soundName);
				if (null != audioClip && null != audioSource)
				{
					audioSource.Stop();
					audioSource.PlayOneShot(audioClip);
				}
			}
			return gameObject.GetInstanceID();
		}

		/// <summary>
		/// Returns null for an unknown id or one already destroyed.
		/// </summary>
		public Effect GetEffect(int id)
		{
			if (this.effectDic.ContainsKey(id))
			{
				return this.effectDic[id];
			}
			return null;
		}

		public void DestroyEffect(int id)
		{
			if (this.effectDic.ContainsKey(id))
			{
				// The third argument to Destory is true only in a PveSceneState whose isSingle is
				// false, and false otherwise and in DestroyAllEffect; unknown ids are ignored.
				object state = App.game.sceneMgr.State;
				if (state is PveSceneState && !(state as PveSceneState).isSingle)
				{
					App.game.resMgr.Destory(this.effectDic[id].self, false, true);
				}
				else
				{
					App.game.resMgr.Destory(this.effectDic[id].self, false, false);
				}
				this.effectDic.Remove(id);
			}
		}

		public void DestroyAllEffect()
		{
			// Frees every tracked object and then clears the dictionary in one step, without going
			// through DestroyEffect.
			foreach (KeyValuePair<int, Effect> current in this.effectDic)
			{
				App.game.resMgr.Destory(current.Value.self, false, false);
			}
			this.effectDic.Clear();
		}

		public void EffectCollisionCallBack(int id)
		{
			if (this.effectDic.ContainsKey(id))
			{
				Effect effect = this.effectDic[id];
				// A collision only ends effects flagged isCollisionDestroy; others keep running
				// after a hit.
				if (effect.isCollisionDestroy)
				{
					this.DestroyEffect(id);
				}
			}
		}

		public void Update()
		{
			this.removeEffectId.Clear();
			// An entry is queued for removal when its object was already destroyed elsewhere, when
			// its auto-destroy timer reaches 0, or, for effects without a timer, when it is within
			// 0.1 units of a nonzero targetPos. Queued live effects still get the rest of this
			// frame's processing.
			foreach (KeyValuePair<int, Effect> current in this.effectDic)
			{
				Effect value = current.Value;
				if (null == value.self)
				{
					this.removeEffectId.Add(current.Key);
				}
				else
				{
					if (value.isAutoDestroy)
					{
						// With destroyTime 0.5 at 0.02 seconds per frame, the timer reaches 0
						// after 25 frames.
						value.destroyTime -= Time.deltaTime;
						if (value.destroyTime <= 0f)
						{
							this.removeEffectId.Add(current.Key);
						}
					}
					else if (current.Value.targetPos != Vector3.zero)
					{
						// A targetPos of exactly zero counts as no tween target, so such effects
						// are never ended by distance.
						float num = Vector3.Distance(current.Value.targetPos, current.Value.self.transform.position);
						if (num < 0.1f)
						{
							this.removeEffectId.Add(current.Key);
						}
					}
					// currentRunTime is the clock that the box collider start times below are
					// compared against.
					value.currentRunTime += Time.deltaTime;
					if (value.lockType == SEffectInfo.EffecLockType.TARGETTRACK)
					{
						if (null != value.targetObj)
						{
							// A live target pulls the effect horizontally toward it at FollowSpeed
							// units per second and turns the effect to face it; a dead target
							// stops the steering.
							if (value.targetObj.GetComponent<PlayerObjectCollider>().owner.actorData.HP > 0)
							{
								Vector3 direction = new Vector3(value.targetObj.transform.position.x - value.self.transform.position.x, 0f, value.targetObj.transform.position.z - value.self.transform.position.z);
								direction.Normalize();
								value.self.transform.position = value.self.transform.position + direction * Time.deltaTime * value.FollowSpeed;
								value.self.transform.forward = direction;
							}
						}
						else if (value.hasTarget && value.distance > 0f)
						{
							// Once the target object is gone, an effect that had a target launches
							// straight ahead for distance one time only, because clearing
							// hasTarget stops a repeat on the next frame.
							Vector3 position = value.self.transform.position + value.self.transform.forward * value.distance;
							value.targetPos = position;
							SeedTween.MoveTo(value.self, position, value.speed, 1, null);
							value.hasTarget = false;
						}
					}
					else if (value.lockType == SEffectInfo.EffecLockType.TARGETFOLLOW && null != value.targetObj)
					{
						// Snaps to the target every frame, then overrides the local height with
						// definePos.y.
						value.self.transform.position = value.targetObj.transform.position;
						Vector3 localPosition = value.self.transform.localPosition;
						localPosition.y = value.definePos.y;
						value.self.transform.localPosition = localPosition;
					}
					if (value.bcInfo != null)
					{
						// The bcInfo lists run in parallel: boxSizeList's count drives the loop
						// and every other list is read at the same index, so each must be at least
						// that long.
						for (int i = 0; i < value.bcInfo.boxSizeList.Count; i++)
						{
							if (value.currentRunTime >= value.bcInfo.startTimeList[i])
							{
								// Each box is built only once, on the first frame that
								// currentRunTime reaches its start time.
								if (value.IsBcCreated(i))
								{
									continue;
								}
								// The box is marked as created before its hook is looked up, so a
								// hook that is not found is never retried.
								value.AddCreateBcId(i);
								GameObject effectHookGo = value.GetEffectHookGo(value.bcInfo.parentNameList[i]);
								if (!(effectHookGo == null))
								{
									BoxCollider boxCollider = effectHookGo.GetComponent<BoxCollider>();
									if (boxCollider == null)
									{
										boxCollider = effectHookGo.AddComponent<BoxCollider>();
									}
									// A trigger collider plus a kinematic rigidbody without
									// gravity lets the box raise trigger events while physics
									// never moves it.
									boxCollider.isTrigger = true;
									boxCollider.center = value.bcInfo.localPosList[i];
									boxCollider.size = value.bcInfo.boxSizeList[i];
									boxCollider.enabled = true;
									Rigidbody rigidbody = effectHookGo.GetComponent<Rigidbody>();
									if (rigidbody == null)
									{
										rigidbody = effectHookGo.AddComponent<Rigidbody>();
									}
									rigidbody.useGravity = false;
									rigidbody.isKinematic = true;
									// An existing CollisionInfo is reused, and its hit counts,
									// timers and last-hurt state are reset for the new box.
									CollisionInfo collisionInfo = effectHookGo.GetComponent<CollisionInfo>();
									if (collisionInfo == null)
									{
										collisionInfo = effectHookGo.AddComponent<CollisionInfo>();
									}
									collisionInfo.skillId = value.skillId;
									collisionInfo.skillServerId = value.skillServerId;
									collisionInfo.owner = value.owner;
									collisionInfo.attackCount = value.bcInfo.attackCountList[i];
									collisionInfo.attackTimeStep = value.bcInfo.attackStepTimeList[i];
									collisionInfo.isStatic = value.bcInfo.isStaticList[i];
									collisionInfo.currentRunTime = 0f;
									collisionInfo.isUseLastHurt = value.bcInfo.isUseLastHurt;
									collisionInfo.isLastHurt = false;
									collisionInfo.SetLastSkillId(value.bcInfo.lastHurtSkillId);
									collisionInfo.ClearnhurtCountList();
									collisionInfo.ClearnLastFixedTimeList();
									// EffectInstanceId is the same key that effectDic and
									// EffectCollisionCallBack use.
									collisionInfo.EffectInstanceId = current.Key;
								}
							}
						}
					}
				}
			}
			// Entries whose object was already gone are passed here too, which removes them from
			// the dictionary.
			foreach (int effectId in this.removeEffectId)
			{
				this.DestroyEffect(effectId);
			}
		}
	}
}
