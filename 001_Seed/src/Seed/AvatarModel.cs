/*
 * Builds a character's visible model by merging separately loaded part meshes onto one skinned
 * renderer of a base skeleton, then attaches weapons to hand joints and records named hook
 * transforms. Parts arrive either within the call (CreateAvatarModel, ChangeAvatarModel and their
 * fashion forms) or through resMgr callbacks tagged by slot. In the callback path, ayncResource
 * tracks which tags are still pending, and the weapon phase starts only once the part phase has
 * emptied that list. Every merge first clears the shared build state, packs the part textures into
 * one atlas when isMix is set, remaps and then restores the source UVs, and rebinds bones by name.
 * DestroyModel releases the parts, materials, atlas, merged mesh, weapons, wing and base model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// 化身模型组件
	/// </summary>
	internal class AvatarModel : Model
	{
		/// <summary>
		/// 武器类型
		/// </summary>
		public class WEAPONTYPE
		{
			/// <summary>
			/// Selects which hand joint receives the weapon. BOTH loads the same weapon resource
			/// twice, once per hand, and any other value attaches nothing.
			/// </summary>
			public const int NONE = 0;
			public const int LEFT = 1;
			public const int RIGHT = 2;
			public const int BOTH = 3;
		}

		/// <summary>
		/// Used to look up this character's PlayerObject in ObjectContainer, so the model can be
		/// hidden after loading when the local hide-player setting is on.
		/// </summary>
		public long serverId;
		//是否全局效果
		public bool effect_weapon_isGui = false;
		public bool effect_body_isGui = false;
		public bool effect_body_isLocalUse = false;

		/// <summary>
		/// Holds one of the WEAPONTYPE values. SetWeaponAsync and SetWeaponRes both read it, so it
		/// must not change between requesting the weapons and attaching them.
		/// </summary>
		public int weaponType = 0;
		/// <summary>
		/// Weapon effect id. A negative value means none; otherwise the effect is created once
		/// every weapon of the callback path has arrived.
		/// </summary>
		public int effect_weapon = -1;

		/// <summary>
		/// Body effect ids passed together to ModelFact.CreateRoleEffect. The call is made only
		/// when effect_body_career is zero or more, whatever the other six hold.
		/// </summary>
		public int effect_body_necklace = -1;
		public int effect_body_head = -1;
		public int effect_body_weapon = -1;
		public int effect_body_chest = -1;
		public int effect_body_ring = -1;
		public int effect_body_shoes = -1;
		public int effect_body_career = -1;

		public string basebody = string.Empty;
		public string head = string.Empty;
		public string chest = string.Empty;
		public string hand = string.Empty;
		public string feet = string.Empty;
		/// <summary>
		/// Weapon resource name kept for SetWeaponAsync, which runs later from a part callback and
		/// so cannot receive it as an argument.
		/// </summary>
		public string weapon = string.Empty;
		/// <summary>
		/// Part instances held only between instantiation and merging; once their meshes are
		/// combined into baseModel they are destroyed.
		/// </summary>
		private GameObject headModel;
		private GameObject armModel;
		private GameObject legModel;
		private GameObject bodyModel;
		/// <summary>
		/// Current weapon instances, parented under the hand joints; each weapon load replaces them
		/// and DestroyModel destroys them.
		/// </summary>
		private GameObject leftWeaponModel;
		private GameObject rightWeaponModel;

		//role media effect model
		public List<GameObject> EquipmentEffect = new List<GameObject>();

		/// <summary>
		/// Hand attachment points found by name in createModel and createFashionModel. The weapon
		/// methods need one of those to have run first, and a joint stays null if the skeleton
		/// lacks it.
		/// </summary>
		private Transform leftHandJoint;
		private Transform rightHandJoint;

		/// <summary>
		/// Atlas material and texture of the last merge; both are released at the start of the next
		/// merge and in DestroyModel.
		/// </summary>
		private Material newMaterial;
		private Texture2D fixTexture;

		/// <summary>
		/// Wing instance, destroyed together with the model in DestroyModel.
		/// </summary>
		public GameObject wingObj;
		public int career;
		/// <summary>
		/// Tags of resource requests still pending. The part phase (1 to 4) and the weapon phase
		/// (1, 2) share this list, which works because the weapon phase starts only after the part
		/// phase has emptied it.
		/// </summary>
		private List<string> ayncResource = new List<string>();
		/// <summary>
		/// Scratch state of one merge: combine entries, collected part materials, matched bones and
		/// the original UVs of the source meshes, with oldUV indexed like combineInstances.
		/// </summary>
		private List<CombineInstance> combineInstances = new List<CombineInstance>();
		private List<Material> materials = new List<Material>();
		private List<Transform> bones = new List<Transform>();
		private List<Vector2[]> oldUV = new List<Vector2[]>();
		/// <summary>
		/// Wing resource waiting for the weapon phase. CreateWeaponPartsDelegate builds it on the
		/// first weapon callback and then clears it, so it is built once.
		/// </summary>
		public string wingName = string.Empty;

		/// <summary>
		/// Read-only access to the current weapon instances; null before a weapon for that hand has
		/// been created.
		/// </summary>
		public GameObject LeftWeaponModel {
			get {
				return leftWeaponModel;
			}
		}

		public GameObject RightWeaponModel {
			get {
				return rightWeaponModel;
			}
		}

		#region asyn_create

		/// <summary>
		/// 异步创建模型
		/// </summary>
		public void CreateFashionAvatarModelAsync(string basemodel, string body, string weapon, int weaponType)
		{
			//销毁旧部件
			if (baseModel != null || bodyModel != null) {
				// Only baseModel is passed to Destory here; part instances are destroyed right
				// after each merge.
				App.game.resMgr.Destory(baseModel);
			}
			// Cleared in CreateWeaponPartsDelegate once every pending weapon tag has arrived.
			isAsync = true;
			this.weapon = weapon;
			this.weaponType = weaponType;
			
			// The base skeleton is created within this call, so it exists before any part callback
			// tries to merge onto it.
			baseModel = App.game.resMgr.Instantiate(basemodel) as GameObject;
			// Only the body is requested, tagged 1. No ayncResource entry is added, so
			// CreateFastionPartsDelegate merges on its first call.
			App.game.resMgr.Instantiate(body, CreateFastionPartsDelegate, "1");
		
		}

		/// <summary>
		/// 异步创建模型
		/// </summary>
		public void CreateAvatarModelAsync(string basemodel, string head, string body, string arm, string leg, string weapon, int weaponType)
		{
			//销毁旧部件
			if (baseModel != null || headModel != null || bodyModel != null || armModel != null || legModel != null) {
				App.game.resMgr.Destory(baseModel);
			}
			isAsync = true;
			this.weapon = weapon;
			this.weaponType = weaponType;

			// Tags 1 to 4 mark head, body, arm and leg. They are queued before the requests, so a
			// callback that arrives at once still finds its tag pending.
			for (int i = 1; i <= 4; i++) {//1~4
				ayncResource.Add(i.ToString());
			}
			baseModel = App.game.resMgr.Instantiate(basemodel) as GameObject;
			// Each callback receives its tag back and stores the object in the matching slot; the
			// merge waits for all four.
			App.game.resMgr.Instantiate(head, CreateBasePartsDelegate, "1");
			App.game.resMgr.Instantiate(body, CreateBasePartsDelegate, "2");
			App.game.resMgr.Instantiate(arm, CreateBasePartsDelegate, "3");
			App.game.resMgr.Instantiate(leg, CreateBasePartsDelegate, "4");
		}

		/// <summary>
		/// 异步创建时装部件回调
		/// </summary>
		private void CreateFastionPartsDelegate(string resName, UnityEngine.Object ob, string tag)
		{
			// The fashion path merges a single body part, so it needs no pending-tag bookkeeping.
			bodyModel = ob as GameObject;
			//合并部件
			if (baseModel != null) {
				createFashionModel(true);
			}
			// The part instance is discarded once its mesh has been merged, and also when
			// baseModel is missing and nothing was merged.
			App.game.resMgr.Destory(bodyModel);
			//添加武器
			if (baseModel != null) {
				// Weapons are requested only after the body merge, because SetWeaponRes later
				// parents them to the hand joints found during that merge.
				SetWeaponAsync();
			}
			// When the local setting hides players, the model is hidden as soon as it is built; if
			// no PlayerObject is found, nothing is hidden.
			if (App.game.localUserData.isHidePlayer) {
				PlayerObject player = ObjectContainer.GetPlayerObject(this.serverId);
				if (player != null) {
					player.ShowModel(false);
				}
			}
		}

		/// <summary>
		/// 异步创建角色部件回调
		/// </summary>
		private void CreateBasePartsDelegate(string resName, UnityEngine.Object ob, string tag)
		{
			// A tag that is not in the pending list, because it was already handled or never
			// queued, is ignored.
			if (ayncResource.Contains(tag)) {
				// The tag selects the part slot: 1 head, 2 body, 3 arm, 4 leg.
				int index = int.Parse(tag);
				switch (index) {
					case 1:
						headModel = ob as GameObject;
						break;
					case 2:
						bodyModel = ob as GameObject;
						break;
					case 3:
						armModel = ob as GameObject;
						break;
					case 4:
						legModel = ob as GameObject;
						break;
					default:
						break;
				}
				// The tag is removed before the count check, so whichever part arrives last, in
				// any order, triggers the merge.
				ayncResource.Remove(tag);
				
				//所有资源加载完成
				if (ayncResource.Count == 0) {
					//合并部件
					if (baseModel != null) {
						createModel(true);
					}
					// All four part instances are destroyed whether or not the merge ran; after a
					// merge, the combined mesh on baseModel holds their geometry.
					App.game.resMgr.Destory(headModel);
					App.game.resMgr.Destory(bodyModel);
					App.game.resMgr.Destory(armModel);
					App.game.resMgr.Destory(legModel);
					//添加武器
					if (baseModel != null) {
						SetWeaponAsync();
					}
				}
			}
		}

		/// <summary>
		/// Requests the weapon for the hand or hands named by weaponType, queuing tag 1 for left
		/// and 2 for right before each request. NONE or any other value requests nothing, and an
		/// existing weapon on a requested hand is destroyed first.
		/// </summary>
		public void SetWeaponAsync()
		{
			string weaponName = this.weapon;
			switch (this.weaponType) {
				case WEAPONTYPE.LEFT:
					if (leftWeaponModel != null) {
						App.game.resMgr.Destory(leftWeaponModel);
					}
					ayncResource.Add("1");
					App.game.resMgr.Instantiate(weaponName, CreateWeaponPartsDelegate, "1");
					break;
				case WEAPONTYPE.RIGHT:
					if (rightWeaponModel != null) {
						App.game.resMgr.Destory(rightWeaponModel);
					}
					ayncResource.Add("2");
					App.game.resMgr.Instantiate(weaponName, CreateWeaponPartsDelegate, "2");
					break;
				case WEAPONTYPE.BOTH:
					if (leftWeaponModel != null) {
						App.game.resMgr.Destory(leftWeaponModel);
					}
					if (rightWeaponModel != null) {
						App.game.resMgr.Destory(rightWeaponModel);
					}
					ayncResource.Add("1");
					ayncResource.Add("2");
					App.game.resMgr.Instantiate(weaponName, CreateWeaponPartsDelegate, "1");
					App.game.resMgr.Instantiate(weaponName, CreateWeaponPartsDelegate, "2");
					break;
			}
		}

		/// <summary>
		/// 异步创建武器
		/// </summary>
		private void CreateWeaponPartsDelegate(string resName, UnityEngine.Object ob, string tag)
		{
			// Uses the same pending-tag scheme as the part phase: tag 1 fills leftWeaponModel and
			// tag 2 fills rightWeaponModel.
			if (ayncResource.Contains(tag)) {
				int index = int.Parse(tag);
				switch (index) {
					case 1:
						leftWeaponModel = ob as GameObject;
						break;
					case 2:
						rightWeaponModel = ob as GameObject;
						break;
					default:
						break;
				}
				ayncResource.Remove(tag);
				
				// The wing is built on the first weapon callback, not the last, and wingName is
				// cleared so the second callback under BOTH does not build it again.
				if (!string.IsNullOrEmpty(wingName))
				{
					ModelFact.CreateWing(wingName,this,career);
					wingName = string.Empty;
				}
				
				//所有资源加载完成
				if (ayncResource.Count == 0) {
					// Weapons are attached and effects created only once the single tag, or both
					// tags under BOTH, have arrived.
					isAsync = false;
					if (baseModel != null) {
						// This runs before the effects, so the weapons are already parented and
						// their transforms registered in hookGoDic when the effects are created.
						SetWeaponRes();
						//weapon_effect
						if (effect_weapon >= 0) {
							ModelFact.CreateWeaponEffect(effect_weapon, this, effect_weapon_isGui);
						}
						//role_media_effect
						if (effect_body_career >= 0) {
							// Role effects depend on effect_body_career alone; the other body ids
							// are passed as they are, including -1.
							ModelFact.CreateRoleEffect(effect_body_necklace, effect_body_head, effect_body_weapon,
								effect_body_chest, effect_body_ring, effect_body_shoes, effect_body_career, this, effect_body_isGui, effect_body_isLocalUse);
						}
					} else {
						//销毁武器部件
						if (leftWeaponModel != null) {
							// With no base model there is nothing to attach the weapons to, so
							// they are destroyed.
							App.game.resMgr.Destory(leftWeaponModel);
						}
						if (rightWeaponModel != null) {
							App.game.resMgr.Destory(rightWeaponModel);
						}
					}
					if (App.game.localUserData.isHidePlayer) {
						PlayerObject player = ObjectContainer.GetPlayerObject(this.serverId);
						if (player != null) {
							player.ShowModel(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Parents the loaded weapons to the hand joints found by the last createModel or
		/// createFashionModel call, puts joint and weapon on the Weapon layer, and registers the
		/// weapon transforms as hooks. LEFT and RIGHT expect their weapon and joint to exist; BOTH
		/// skips a hand whose weapon is missing.
		/// </summary>
		private void SetWeaponRes()
		{
			switch (weaponType) {
				case WEAPONTYPE.LEFT:
					leftWeaponModel.transform.parent = leftHandJoint;
					// Zero position, identity rotation and unit scale place the weapon's origin on
					// the joint, so it takes the joint's orientation and scale.
					leftWeaponModel.transform.localPosition = Vector3.zero;
					leftWeaponModel.transform.localRotation = Quaternion.identity;
					leftWeaponModel.transform.localScale = Vector3.one;
					leftHandJoint.gameObject.layer = LayerMask.NameToLayer("Weapon");
					leftWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				case WEAPONTYPE.RIGHT:
					rightWeaponModel.transform.parent = rightHandJoint;
					rightWeaponModel.transform.localPosition = Vector3.zero;
					rightWeaponModel.transform.localRotation = Quaternion.identity;
					rightWeaponModel.transform.localScale = Vector3.one;
					rightHandJoint.gameObject.layer = LayerMask.NameToLayer("Weapon");
					rightWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				case WEAPONTYPE.BOTH:
					if (leftWeaponModel != null) {
						leftWeaponModel.transform.parent = leftHandJoint;
						leftWeaponModel.transform.localPosition = Vector3.zero;
						leftWeaponModel.transform.localRotation = Quaternion.identity;
						leftWeaponModel.transform.localScale = Vector3.one;
						leftHandJoint.gameObject.layer = LayerMask.NameToLayer("Weapon");
						leftWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					}
					if (rightWeaponModel != null) {
						rightWeaponModel.transform.parent = rightHandJoint;
						rightWeaponModel.transform.localPosition = Vector3.zero;
						rightWeaponModel.transform.localRotation = Quaternion.identity;
						rightWeaponModel.transform.localScale = Vector3.one;
						rightHandJoint.gameObject.layer = LayerMask.NameToLayer("Weapon");
						rightWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					}
					break;
			}

			//hook
			Transform[] trans = null;
			// GetComponentsInChildren includes the weapon root itself. Entries are written by
			// transform name, so under BOTH, where both hands load the same resource, the right
			// weapon's transforms replace the left's under the same names.
			if (leftWeaponModel != null) {
				trans = leftWeaponModel.GetComponentsInChildren<Transform>();
				foreach (Transform t in trans) {
					hookGoDic[t.name] = t.gameObject;
				}
			}
			if (rightWeaponModel != null) {
				trans = rightWeaponModel.GetComponentsInChildren<Transform>();
				foreach (Transform t in trans) {
					hookGoDic[t.name] = t.gameObject;
				}
			}
		}
		#endregion

		#region create

		/// <summary>
		/// 初始化模型和部件
		/// </summary>
		public void CreateAvatarModel(string basemodel, string head, string body, string arm, string leg)
		{
			//销毁旧部件
			if (baseModel != null || headModel != null || bodyModel != null || armModel != null || legModel != null) {
				App.game.resMgr.Destory(baseModel);
			}
			// This is the counterpart of CreateAvatarModelAsync that needs no callbacks: all five
			// objects are instantiated in this call and merged right away.
			baseModel = App.game.resMgr.Instantiate(basemodel) as GameObject;
			headModel = App.game.resMgr.Instantiate(head) as GameObject;
			bodyModel = App.game.resMgr.Instantiate(body) as GameObject;
			armModel = App.game.resMgr.Instantiate(arm) as GameObject;
			legModel = App.game.resMgr.Instantiate(leg) as GameObject;
			//合并部件
			createModel(true);
			// The part instances are no longer needed once createModel has copied their meshes
			// into the combined mesh.
			App.game.resMgr.Destory(headModel);
			App.game.resMgr.Destory(bodyModel);
			App.game.resMgr.Destory(armModel);
			App.game.resMgr.Destory(legModel);
		}

		/// <summary>
		/// 创建时装角色模型
		/// </summary>
		public void CreateFashionAvatarModel(string basemodel, string body)
		{
			//销毁旧部件
			if (baseModel != null || bodyModel != null) {
				App.game.resMgr.Destory(baseModel);
			}
			// Fashion models use one body part instead of four separate parts, merged by
			// createFashionModel.
			baseModel = App.game.resMgr.Instantiate(basemodel) as GameObject;
			bodyModel = App.game.resMgr.Instantiate(body) as GameObject;
			//合并部件
			createFashionModel(true);
			App.game.resMgr.Destory(bodyModel);
		}
		#endregion

		#region change


		/// <summary>
		/// 初始化模型和部件
		/// </summary>
		public void ChangeAvatarModel(string head, string body, string arm, string leg)
		{
			// Swaps parts on an existing baseModel. Unlike CreateAvatarModel, it neither recreates
			// the skeleton nor looks up hand joints or hooks again, and it leaves the weapons as
			// they are.
			headModel = App.game.resMgr.Instantiate(head) as GameObject;
			bodyModel = App.game.resMgr.Instantiate(body) as GameObject;
			armModel = App.game.resMgr.Instantiate(arm) as GameObject;
			legModel = App.game.resMgr.Instantiate(leg) as GameObject;
			//合并部件
			changeModel();
			App.game.resMgr.Destory(headModel);
			App.game.resMgr.Destory(bodyModel);
			App.game.resMgr.Destory(armModel);
			App.game.resMgr.Destory(legModel);
		}

		/// <summary>
		/// 初始化模型和部件
		/// </summary>
		public void ChangeFashionAvatarModel(string body)
		{
			// Fashion form of ChangeAvatarModel: one body part merged onto the existing baseModel.
			bodyModel = App.game.resMgr.Instantiate(body) as GameObject;
			//合并部件
			changeFashionModel();
			App.game.resMgr.Destory(bodyModel);
		}
		#endregion


		/// <summary>
		/// Rebuilds the combined mesh on baseModel from the four current parts without touching
		/// hand joints or hookGoDic. Bones are matched against the root of baseModel plus
		/// everything under Bone_root01, which must exist.
		/// </summary>
		private void changeModel()
		{
			// Fixed to true, so this method builds a texture atlas and merges all submeshes into
			// one.
			bool isMix = true;
			// Materials of the previous merge are unregistered from ModelFact by name before the
			// list is refilled.
			if (materials.Count > 0) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.RemoveMat(materials[i].name);
				}
				materials.Clear();
			}
			if (combineInstances.Count > 0) {
				combineInstances.Clear();
			}
			if (bones.Count > 0) {
				bones.Clear();
			}
			// The previous atlas material is unregistered and its texture destroyed, since this
			// merge creates new ones.
			if (newMaterial != null) {
				ModelFact.RemoveMat(newMaterial.name);
			}
			if (fixTexture != null) {
				UnityEngine.Object.Destroy(fixTexture);
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}

			List<GameObject> modelList = new List<GameObject>();
			modelList.Add(headModel);
			modelList.Add(bodyModel);
			modelList.Add(armModel);
			modelList.Add(legModel);

			// The candidate bones are the model root plus every transform under Bone_root01;
			// GetComponentsInChildren includes Bone_root01 itself.
			List<Transform> bonelist = new List<Transform>();
			bonelist.Add(baseModel.transform);
			Transform rootbone = baseModel.transform.Find("Bone_root01");
			Transform[] bonetm = rootbone.GetComponentsInChildren<Transform>();
			for (int i = 0; i < bonetm.Length; i++) {
				bonelist.Add(bonetm[i]);
			}

			// The first SkinnedMeshRenderer found under baseModel is the merge target. Its
			// previous combined mesh is cleared and destroyed so that a rebuild does not leave it
			// behind.
			SkinnedMeshRenderer targetSmr = baseModel.GetComponentInChildren<SkinnedMeshRenderer>();

			if (targetSmr.sharedMesh != null) {
				targetSmr.sharedMesh.Clear();
				UnityEngine.Object.DestroyObject(targetSmr.sharedMesh);
			}

			foreach (GameObject part in modelList) {
				SkinnedMeshRenderer smr = part.GetComponent<SkinnedMeshRenderer>();

				// Reading materials rather than sharedMaterials gives this renderer its own
				// material instances. They are collected in part order: head, body, arm, leg.
				materials.AddRange(smr.materials);

				// Adds one combine entry per submesh, each pointing at the part's shared mesh, so
				// a part with three submeshes adds three entries.
				for (int i = 0; i < smr.sharedMesh.subMeshCount; i++) {
					CombineInstance ci = new CombineInstance();
					ci.mesh = smr.sharedMesh;
					ci.subMeshIndex = i;
					combineInstances.Add(ci);
				}

				// Each part bone is replaced by the first candidate with the same name, so the
				// base skeleton drives the combined renderer instead of the part's own bones. A
				// name with no match adds nothing.
				foreach (Transform bone in smr.bones) {
					foreach (Transform bone1 in bonelist) {
						if (bone1.name.Equals(bone.name)) {
							bones.Add(bone1);
							break;
						}
					}
				}
			}

			//纹理图集
			if (isMix) {
				// LocalUserData.blendChar is the template material copied for the atlas.
				newMaterial = new Material(LocalUserData.blendChar);
				List<Texture2D> textureList = new List<Texture2D>();
				for (int i = 0; i < materials.Count; i++) {
					textureList.Add(materials[i].GetTexture("_MainTex") as Texture2D);
				}
				// The atlas starts at 1024 by 1024, RGBA32 with mipmaps. PackTextures with padding
				// 0 fills it and returns one rectangle per texture in 0 to 1 texture coordinates.
				fixTexture = new Texture2D(1024, 1024, TextureFormat.RGBA32, true);
				Rect[] abcd = fixTexture.PackTextures(textureList.ToArray(), 0);
				newMaterial.mainTexture = fixTexture;
				// The atlas material is registered in ModelFact under the joined part names, which
				// is the name used to remove it on the next rebuild.
				newMaterial.name = headModel.name + bodyModel.name + armModel.name + legModel.name;
				ModelFact.AddMat(newMaterial);
				targetSmr.material = newMaterial;
				// Rectangle i is applied to combine entry i, so the code relies on the materials
				// lining up one-to-one, in order, with the submeshes.
				for (int i = 0; i < combineInstances.Count; i++) {
					Vector2[] oldUvs = combineInstances[i].mesh.uv;
					Vector2[] newUvs = new Vector2[oldUvs.Length];
					for (int j = 0; j < oldUvs.Length; j++) {
						// Each UV is scaled into its rectangle and shifted to the rectangle's
						// corner: with rect x 0.5, y 0, width 0.5 and height 0.5, the UV (0.5,
						// 0.5) becomes (0.75, 0.25).
						newUvs[j] = new Vector2(oldUvs[j].x * abcd[i].width + abcd[i].x, oldUvs[j].y * abcd[i].height + abcd[i].y);
					}
					// The original UVs are kept in oldUV because the remapped ones are written
					// into the part's shared mesh itself.
					oldUV.Add(combineInstances[i].mesh.uv);
					combineInstances[i].mesh.uv = newUvs;
				}
			}

			//合并mesh
			targetSmr.sharedMesh = new Mesh();
			// mergeSubMeshes follows isMix, so with the atlas the result has a single submesh
			// drawn by the one atlas material. useMatrices false takes part vertices as they are
			// and ignores part transforms.
			targetSmr.sharedMesh.CombineMeshes(combineInstances.ToArray(), isMix, false);
			//重新赋骨骼
			targetSmr.bones = bones.ToArray();
			//替换材质
			if (!isMix) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.AddMat(materials[i]);
					materials[i] = ModelFact.GetMat(materials[i].name);
				}
				targetSmr.materials = materials.ToArray();
			}
			// CombineMeshes has already copied the remapped UVs, so the source meshes get their
			// original UVs back and are left as they were before the merge.
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}
			// With updateWhenOffscreen false, Unity skips skinning while the renderer is off
			// screen and uses the renderer's bounds for culling.
			targetSmr.updateWhenOffscreen = false;
			modelList.Clear();
		}

		/// <summary>
		/// Performs the same rebuild as changeModel for a fashion model: only bodyModel is merged,
		/// and the atlas material is named after it alone.
		/// </summary>
		private void changeFashionModel()
		{
			bool isMix = true;
			if (materials.Count > 0) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.RemoveMat(materials[i].name);
				}
				materials.Clear();
			}
			if (combineInstances.Count > 0) {
				combineInstances.Clear();
			}
			if (bones.Count > 0) {
				bones.Clear();
			}
			if (newMaterial != null) {
				ModelFact.RemoveMat(newMaterial.name);
			}
			if (fixTexture != null) {
				UnityEngine.Object.Destroy(fixTexture);
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}
			List<Transform> bonelist = new List<Transform>();
			bonelist.Add(baseModel.transform);
			Transform rootbone = baseModel.transform.Find("Bone_root01");
			Transform[] bonetm = rootbone.GetComponentsInChildren<Transform>();
			for (int i = 0; i < bonetm.Length; i++) {
				bonelist.Add(bonetm[i]);
			}

			SkinnedMeshRenderer targetSmr = baseModel.GetComponentInChildren<SkinnedMeshRenderer>();

			if (targetSmr.sharedMesh != null) {
				targetSmr.sharedMesh.Clear();
				UnityEngine.Object.DestroyObject(targetSmr.sharedMesh);
			}

			SkinnedMeshRenderer smr = bodyModel.GetComponent<SkinnedMeshRenderer>();

			materials.AddRange(smr.materials);

			for (int i = 0; i < smr.sharedMesh.subMeshCount; i++) {
				CombineInstance ci = new CombineInstance();
				ci.mesh = smr.sharedMesh;
				ci.subMeshIndex = i;
				combineInstances.Add(ci);
			}

			foreach (Transform bone in smr.bones) {
				foreach (Transform bone1 in bonelist) {
					if (bone1.name.Equals(bone.name)) {
						bones.Add(bone1);
						break;
					}
				}
			}

			//纹理图集
			if (isMix) {
				newMaterial = new Material(LocalUserData.blendChar);
				List<Texture2D> textureList = new List<Texture2D>();
				for (int i = 0; i < materials.Count; i++) {
					textureList.Add(materials[i].GetTexture("_MainTex") as Texture2D);
				}
				fixTexture = new Texture2D(1024, 1024, TextureFormat.RGBA32, true);
				Rect[] abcd = fixTexture.PackTextures(textureList.ToArray(), 0);
				newMaterial.mainTexture = fixTexture;
				newMaterial.name = bodyModel.name;
				ModelFact.AddMat(newMaterial);
				targetSmr.material = newMaterial;
				for (int i = 0; i < combineInstances.Count; i++) {
					Vector2[] oldUvs = combineInstances[i].mesh.uv;
					Vector2[] newUvs = new Vector2[oldUvs.Length];
					for (int j = 0; j < oldUvs.Length; j++) {
						newUvs[j] = new Vector2(oldUvs[j].x * abcd[i].width + abcd[i].x, oldUvs[j].y * abcd[i].height + abcd[i].y);
					}
					oldUV.Add(combineInstances[i].mesh.uv);
					combineInstances[i].mesh.uv = newUvs;
				}
			}

			//合并mesh
			targetSmr.sharedMesh = new Mesh();
			targetSmr.sharedMesh.CombineMeshes(combineInstances.ToArray(), isMix, false);
			//重新赋骨骼
			targetSmr.bones = bones.ToArray();
			//替换材质
			if (!isMix) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.AddMat(materials[i]);
					materials[i] = ModelFact.GetMat(materials[i].name);
				}
				targetSmr.materials = materials.ToArray();
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}
			targetSmr.updateWhenOffscreen = false;
		}


		/// <summary>
		/// Full merge used by the create paths. Besides combining the parts as changeModel does, it
		/// finds the hand joints, registers the transforms of baseModel as hooks, and matches bones
		/// against every transform of baseModel rather than only those under Bone_root01.
		/// </summary>
		private void createModel(bool isMix)
		{
			if (materials.Count > 0) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.RemoveMat(materials[i].name);
				}
				materials.Clear();
			}
			if (combineInstances.Count > 0) {
				combineInstances.Clear();
			}
			if (bones.Count > 0) {
				bones.Clear();
			}
			if (newMaterial != null) {
				ModelFact.RemoveMat(newMaterial.name);
			}
			if (fixTexture != null) {
				UnityEngine.Object.Destroy(fixTexture);
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}

			List<GameObject> modelList = new List<GameObject>();
			modelList.Add(headModel);
			modelList.Add(bodyModel);
			modelList.Add(armModel);
			modelList.Add(legModel);

			//初始化bone和武器挂点
			Transform[] trans = baseModel.GetComponentsInChildren<Transform>();
			// The joints are reset first, so a skeleton without them leaves null rather than a
			// joint kept from an earlier model; the scan stops as soon as both are found.
			leftHandJoint = null;
			rightHandJoint = null;
			foreach (Transform tran in trans) {
				if (tran.name == "weapon_hand_l") {
					leftHandJoint = tran.gameObject.transform;
				} else if (tran.name == "weapon_hand_r") {
					rightHandJoint = tran.gameObject.transform;
				}
				if (leftHandJoint != null && rightHandJoint != null) {
					break;
				}
			}
			//hook
			foreach (Transform t in trans) {
				// Every transform except those named Trigger becomes a hook under its name; for
				// duplicate names, the last one found wins.
				if ("Trigger" == t.name)
					continue;
				hookGoDic[t.name] = t.gameObject;
			}

			SkinnedMeshRenderer targetSmr = baseModel.GetComponentInChildren<SkinnedMeshRenderer>();

			if (targetSmr.sharedMesh != null) {
				targetSmr.sharedMesh.Clear();
				UnityEngine.Object.DestroyObject(targetSmr.sharedMesh);
			}

			foreach (GameObject part in modelList) {
				SkinnedMeshRenderer smr = part.GetComponent<SkinnedMeshRenderer>();

				materials.AddRange(smr.materials);

				for (int i = 0; i < smr.sharedMesh.subMeshCount; i++) {
					CombineInstance ci = new CombineInstance();
					ci.mesh = smr.sharedMesh;
					ci.subMeshIndex = i;
					combineInstances.Add(ci);
				}

				foreach (Transform bone in smr.bones) {
					// The same transform array serves for bone matching, so a part bone can match
					// any transform under baseModel with that name.
					foreach (Transform trans1 in trans) {
						if (trans1.name.Equals(bone.name)) {
							bones.Add(trans1);
							break;
						}
					}
				}
			}
			//纹理图集
			if (isMix) {
				newMaterial = new Material(LocalUserData.blendChar);
				List<Texture2D> textureList = new List<Texture2D>();
				for (int i = 0; i < materials.Count; i++) {
					textureList.Add(materials[i].GetTexture("_MainTex") as Texture2D);
				}
				fixTexture = new Texture2D(1024, 1024, TextureFormat.RGBA32, true);
				Rect[] abcd = fixTexture.PackTextures(textureList.ToArray(), 0);
				newMaterial.mainTexture = fixTexture;
				newMaterial.name = headModel.name + bodyModel.name + armModel.name + legModel.name;
				ModelFact.AddMat(newMaterial);
				targetSmr.material = newMaterial;
				for (int i = 0; i < combineInstances.Count; i++) {
					Vector2[] oldUvs = combineInstances[i].mesh.uv;
					Vector2[] newUvs = new Vector2[oldUvs.Length];
					for (int j = 0; j < oldUvs.Length; j++) {
						newUvs[j] = new Vector2(oldUvs[j].x * abcd[i].width + abcd[i].x, oldUvs[j].y * abcd[i].height + abcd[i].y);
					}
					oldUV.Add(combineInstances[i].mesh.uv);
					combineInstances[i].mesh.uv = newUvs;
				}
			}

			//合并mesh
			targetSmr.sharedMesh = new Mesh();
			targetSmr.sharedMesh.CombineMeshes(combineInstances.ToArray(), isMix, false);
			//重新赋骨骼
			targetSmr.bones = bones.ToArray();
			//替换材质
			if (!isMix) {
				// With isMix false, each part material is registered in ModelFact and replaced by
				// the entry GetMat returns for its name, and the mesh keeps one submesh per
				// material.
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.AddMat(materials[i]);
					materials[i] = ModelFact.GetMat(materials[i].name);
				}
				targetSmr.materials = materials.ToArray();
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}
			targetSmr.updateWhenOffscreen = false;
			modelList.Clear();
		}

		/// <summary>
		/// Fashion counterpart of createModel: it sets up joints and hooks the same way, but merges
		/// only bodyModel and names the atlas material after it.
		/// </summary>
		private void createFashionModel(bool isMix)
		{
			if (materials.Count > 0) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.RemoveMat(materials[i].name);
				}
				materials.Clear();
			}
			if (combineInstances.Count > 0) {
				combineInstances.Clear();
			}
			if (bones.Count > 0) {
				bones.Clear();
			}
			if (newMaterial != null) {
				ModelFact.RemoveMat(newMaterial.name);
			}
			if (fixTexture != null) {
				UnityEngine.Object.Destroy(fixTexture);
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}

			//初始化bone和武器挂点
			Transform[] trans = baseModel.GetComponentsInChildren<Transform>();
			leftHandJoint = null;
			rightHandJoint = null;
			foreach (Transform tran in trans) {
				if (tran.name == "weapon_hand_l") {
					leftHandJoint = tran.gameObject.transform;
				} else if (tran.name == "weapon_hand_r") {
					rightHandJoint = tran.gameObject.transform;
				}
				if (leftHandJoint != null && rightHandJoint != null) {
					break;
				}
			}
			//hook
			foreach (Transform t in trans) {
				if ("Trigger" == t.name)
					continue;
				hookGoDic[t.name] = t.gameObject;
			}

			SkinnedMeshRenderer targetSmr = baseModel.GetComponentInChildren<SkinnedMeshRenderer>();

			if (targetSmr.sharedMesh != null) {
				targetSmr.sharedMesh.Clear();
				UnityEngine.Object.DestroyObject(targetSmr.sharedMesh);
			}

			SkinnedMeshRenderer smr = bodyModel.GetComponent<SkinnedMeshRenderer>();

			materials.AddRange(smr.materials);

			for (int i = 0; i < smr.sharedMesh.subMeshCount; i++) {
				CombineInstance ci = new CombineInstance();
				ci.mesh = smr.sharedMesh;
				ci.subMeshIndex = i;
				combineInstances.Add(ci);
			}

			foreach (Transform bone in smr.bones) {
				foreach (Transform trans1 in trans) {
					if (trans1.name.Equals(bone.name)) {
						bones.Add(trans1);
						break;
					}
				}
			}
			//纹理图集
			if (isMix) {
				newMaterial = new Material(LocalUserData.blendChar);
				List<Texture2D> textureList = new List<Texture2D>();
				for (int i = 0; i < materials.Count; i++) {
					textureList.Add(materials[i].GetTexture("_MainTex") as Texture2D);
				}
				fixTexture = new Texture2D(1024, 1024, TextureFormat.RGBA32, true);

				Rect[] abcd = fixTexture.PackTextures(textureList.ToArray(), 0);
				newMaterial.mainTexture = fixTexture;
				newMaterial.name = bodyModel.name;
				ModelFact.AddMat(newMaterial);
				targetSmr.material = newMaterial;
				for (int i = 0; i < combineInstances.Count; i++) {
					Vector2[] oldUvs = combineInstances[i].mesh.uv;
					Vector2[] newUvs = new Vector2[oldUvs.Length];
					for (int j = 0; j < oldUvs.Length; j++) {
						newUvs[j] = new Vector2(oldUvs[j].x * abcd[i].width + abcd[i].x, oldUvs[j].y * abcd[i].height + abcd[i].y);
					}
					oldUV.Add(combineInstances[i].mesh.uv);
					combineInstances[i].mesh.uv = newUvs;
				}
			}

			//合并mesh
			targetSmr.sharedMesh = new Mesh();
			targetSmr.sharedMesh.CombineMeshes(combineInstances.ToArray(), isMix, false);
			//重新赋骨骼
			targetSmr.bones = bones.ToArray();
			//替换材质
			if (!isMix) {
				for (int i = 0; i < materials.Count; i++) {
					ModelFact.AddMat(materials[i]);
					materials[i] = ModelFact.GetMat(materials[i].name);
				}
				targetSmr.materials = materials.ToArray();
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}
			targetSmr.updateWhenOffscreen = false;
		}

		#region method


		/// <summary>
		/// 初始化武器模型和挂点
		/// </summary>
		public void SetWeapon(string weaponName, int weaponType)
		{
			// Each named hand gets a fresh instance of weaponName, created within this call,
			// activated and parented to its joint; that joint must already have been found by
			// createModel or createFashionModel. Unlike SetWeaponRes, this leaves the joint's
			// layer unchanged.
			switch (weaponType) {
				case WEAPONTYPE.LEFT:
					if (leftWeaponModel != null) {
						App.game.resMgr.Destory(leftWeaponModel);

						// Both branches create the new instance; the existing one, if any, is
						// destroyed first.
						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					} else {
						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					}
					leftWeaponModel.transform.parent = leftHandJoint;
					leftWeaponModel.transform.localPosition = Vector3.zero;
					leftWeaponModel.transform.localRotation = Quaternion.identity;
					leftWeaponModel.transform.localScale = Vector3.one;
					leftWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				case WEAPONTYPE.RIGHT:
					if (rightWeaponModel != null) {
						App.game.resMgr.Destory(rightWeaponModel);

						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					} else {
						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					}
					rightWeaponModel.transform.parent = rightHandJoint;
					rightWeaponModel.transform.localPosition = Vector3.zero;
					rightWeaponModel.transform.localRotation = Quaternion.identity;
					rightWeaponModel.transform.localScale = Vector3.one;
					rightWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				case WEAPONTYPE.BOTH:
					if (leftWeaponModel != null) {
						App.game.resMgr.Destory(leftWeaponModel);

						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					} else {
						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					}
					leftWeaponModel.transform.parent = leftHandJoint;
					leftWeaponModel.transform.localPosition = Vector3.zero;
					leftWeaponModel.transform.localRotation = Quaternion.identity;
					leftWeaponModel.transform.localScale = Vector3.one;
					leftWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					if (rightWeaponModel != null) {
						App.game.resMgr.Destory(rightWeaponModel);

						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					} else {
						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					}
					rightWeaponModel.transform.parent = rightHandJoint;
					rightWeaponModel.transform.localPosition = Vector3.zero;
					rightWeaponModel.transform.localRotation = Quaternion.identity;
					rightWeaponModel.transform.localScale = Vector3.one;
					rightWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				default:
					break;
			}

			//hook
			Transform[] trans = null;
			// Hooks are refreshed from whichever weapons exist after the switch, so a hand not
			// named by weaponType keeps contributing its current weapon's transforms.
			if (leftWeaponModel != null) {
				trans = leftWeaponModel.GetComponentsInChildren<Transform>();
				foreach (Transform t in trans) {
					hookGoDic[t.name] = t.gameObject;
				}
			}
			if (rightWeaponModel != null) {
				trans = rightWeaponModel.GetComponentsInChildren<Transform>();
				foreach (Transform t in trans) {
					hookGoDic[t.name] = t.gameObject;
				}
			}
		}

		/// <summary>
		/// 武器替换
		/// </summary>
		public void changeWeapon(string weaponName, int weaponType)
		{
			// Replaces weapons the way SetWeapon does, but also removes effects parented under the
			// joint, and it does not update hookGoDic.
			switch (weaponType) {
				case WEAPONTYPE.LEFT:
					if (leftWeaponModel != null) {
						App.game.resMgr.Destory(leftWeaponModel);

						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					} else {
						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					}
					// Every current child of the joint is passed to the effect manager by instance
					// id before the new weapon is parented, so the new weapon is not among them.
					for (int i = 0; i < leftHandJoint.childCount; i++) {
						GameObject temp = leftHandJoint.GetChild(i).gameObject;
						App.game.sceneMgr.effectManager.DestroyEffect(temp.GetInstanceID());
					}
					leftWeaponModel.transform.parent = leftHandJoint;
					leftWeaponModel.transform.localPosition = Vector3.zero;
					leftWeaponModel.transform.localRotation = Quaternion.identity;
					leftWeaponModel.transform.localScale = Vector3.one;
					leftWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				case WEAPONTYPE.RIGHT:
					if (rightWeaponModel != null) {
						App.game.resMgr.Destory(rightWeaponModel);

						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					} else {
						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					}
					for (int i = 0; i < rightHandJoint.childCount; i++) {
						GameObject temp = rightHandJoint.GetChild(i).gameObject;
						App.game.sceneMgr.effectManager.DestroyEffect(temp.GetInstanceID());
					}
					rightWeaponModel.transform.parent = rightHandJoint;
					rightWeaponModel.transform.localPosition = Vector3.zero;
					rightWeaponModel.transform.localRotation = Quaternion.identity;
					rightWeaponModel.transform.localScale = Vector3.one;
					rightWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				case WEAPONTYPE.BOTH:
					if (leftWeaponModel != null) {
						App.game.resMgr.Destory(leftWeaponModel);

						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					} else {
						leftWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						leftWeaponModel.SetActive(true);
					}
					for (int i = 0; i < leftHandJoint.childCount; i++) {
						GameObject temp = leftHandJoint.GetChild(i).gameObject;
						App.game.sceneMgr.effectManager.DestroyEffect(temp.GetInstanceID());
					}
					leftWeaponModel.transform.parent = leftHandJoint;
					leftWeaponModel.transform.localPosition = Vector3.zero;
					leftWeaponModel.transform.localRotation = Quaternion.identity;
					leftWeaponModel.transform.localScale = Vector3.one;
					leftWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					if (rightWeaponModel != null) {
						App.game.resMgr.Destory(rightWeaponModel);

						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					} else {
						rightWeaponModel = App.game.resMgr.Instantiate(weaponName) as GameObject;
						rightWeaponModel.SetActive(true);
					}
					for (int i = 0; i < rightHandJoint.childCount; i++) {
						GameObject temp = rightHandJoint.GetChild(i).gameObject;
						App.game.sceneMgr.effectManager.DestroyEffect(temp.GetInstanceID());
					}
					rightWeaponModel.transform.parent = rightHandJoint;
					rightWeaponModel.transform.localPosition = Vector3.zero;
					rightWeaponModel.transform.localRotation = Quaternion.identity;
					rightWeaponModel.transform.localScale = Vector3.one;
					rightWeaponModel.layer = LayerMask.NameToLayer("Weapon");
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// 销毁角色
		/// </summary>
		public override void DestroyModel()
		{
			// The base class is cleaned up first, then the part instances, materials, atlas,
			// combined mesh, weapons and wing, and baseModel last.
			base.DestroyModel();
			if (headModel != null) {
				App.game.resMgr.Destory(headModel);
			}
			if (bodyModel != null) {
				App.game.resMgr.Destory(bodyModel);
			}
			if (armModel != null) {
				App.game.resMgr.Destory(armModel);
			}
			if (legModel != null) {
				App.game.resMgr.Destory(legModel);
			}
			// Null entries are skipped; the rest are unregistered from ModelFact by name.
			for (int i = 0; i < materials.Count; i++) {
				if (null != materials[i]) {
					ModelFact.RemoveMat(materials[i].name);
				}
			}
			materials.Clear();
			if (newMaterial != null) {
				ModelFact.RemoveMat(newMaterial.name);
			}
			if (fixTexture != null) {
				UnityEngine.Object.Destroy(fixTexture);
			}
			if (oldUV.Count > 0) {
				for (int i = 0; i < combineInstances.Count; i++) {
					combineInstances[i].mesh.uv = oldUV[i];
				}
				oldUV.Clear();
			}
			combineInstances.Clear();
			bones.Clear();
			// The combined mesh is reached through the renderer on baseModel, so it has to be
			// destroyed before baseModel itself.
			SkinnedMeshRenderer targetSmr = null;
			if (baseModel != null) {
				targetSmr = baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
			}
			if (targetSmr != null && targetSmr.sharedMesh != null) {
				targetSmr.sharedMesh.Clear();
				UnityEngine.Object.Destroy(targetSmr.sharedMesh);
			}
			if (leftWeaponModel != null) {
				App.game.resMgr.Destory(leftWeaponModel);
			}
			if (rightWeaponModel != null) {
				App.game.resMgr.Destory(rightWeaponModel);
			}
			if (null != wingObj) {
				App.game.resMgr.Destory(wingObj);
			}
			if (baseModel != null) {
				App.game.resMgr.Destory(baseModel);
			}
			// Clearing wingName and hookGoDic keeps a pending wing or old hooks from being used if
			// this component builds a model again.
			wingName = string.Empty;
			hookGoDic.Clear();
		}
		#endregion
	}
}
