/*
 * Builds avatar and single-piece models and decorates avatars with equipment effects and wings.
 * Async creation hands every argument to the model and returns at once. Sync creation builds the
 * body parts first and then attaches the weapon. The effect methods check the model's isAsync
 * flag: for an async model they only record their arguments on the AvatarModel and stop; otherwise
 * they look up item quality, spawn effects, rescale them for GUI use and copy the base model's
 * layer onto them. A static, reference-counted list of materials keyed by material name is shared
 * by AddMat, GetMat and RemoveMat.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Seed
{
	//Model工厂
	//可以根据Model接口创建多种不同种类的Model
	//可以根据不同的资源类型创建不同类型的Model
	internal class ModelFact
	{
		/// <summary>
		/// Shared by all callers for the whole run; entries are matched by mat.name with a linear
		/// scan, so two different materials with the same name share one entry.
		/// </summary>
		private static List<PlayMats> playMats = new List<PlayMats> ();

		//创建异步的avatarModel
		public static Model CreateAvatarModelAsync (string basemodel, string head, string body, string arm, string leg, string weapon, int weaponType)
		{
			AvatarModel model = new AvatarModel ();
			// Unlike the sync path, the weapon goes into the same call instead of a separate
			// SetWeapon.
			model.CreateAvatarModelAsync (basemodel, head, body, arm, leg, weapon, weaponType);
			return model;
		}

		//创建异步的fashionavatarModel
		public static Model CreateFashionAvatarModelAsync (string basemodel, string body, string weapon, int weaponType)
		{
			AvatarModel model = new AvatarModel ();
			model.CreateFashionAvatarModelAsync (basemodel, body, weapon, weaponType);

			return model;
		}

		//创建非异步的avatarModel
		/// <summary>
		/// 创建avatarModel
		/// </summary>
		/// <param name="basemodel">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarModel_02.u3d
		/// </param>
		/// <param name="head">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body03.u3d
		/// </param>
		/// <param name="body">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body04.u3d
		/// </param>
		/// <param name="arm">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body05.u3d
		/// </param>
		/// <param name="leg">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body06.u3d
		/// </param>
		/// <param name="weapon">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body08.u3d
		/// </param>
		/// <param name="weaponType">
		/// A <see cref="System.Int32"/>
		/// 武器类型：双手武器：2，单手武器：1
		/// </param>
		/// <returns>
		/// A <see cref="Model"/>
		/// 使用方法：Model 变量 = ModelFact.CreateAvatarModel("xxx","xxx","xxx","xxx","xxx","xxx");
		/// </returns>
		public static Model CreateAvatarModel (string basemodel, string head, string body, string arm, string leg, string weapon, int weaponType)
		{
			AvatarModel model = new AvatarModel ();
			model.CreateAvatarModel (basemodel, head, body, arm, leg);
			// The weapon is set only after the body parts are built on the model.
			model.SetWeapon (weapon, weaponType);
			return model;
		}
		
		//创建非异步的fashionavatarModel
		/// <summary>
		/// 创建fashionavatarModel，与CreateAvatarModel唯一区别就是不需要出入头部资源名称
		/// </summary>
		/// <param name="basemodel">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarModel_02.u3d
		/// </param>
		/// <param name="body">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body04.u3d
		/// </param>
		/// <param name="weapon">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/avatarModel/avatarmodel_02/avatarmodel_02_body08.u3d
		/// </param>
		/// <param name="weaponType">
		/// A <see cref="System.Int32"/>
		/// 武器类型：双手武器：2，单手武器：1
		/// </param>
		/// <returns>
		/// A <see cref="Model"/>
		/// 使用方法：Model 变量 = ModelFact.CreateFashionAvatarModel("xxx","xxx","xxx");
		/// </returns>
		public static Model CreateFashionAvatarModel (string basemodel, string body, string weapon, int weaponType)
		{
			AvatarModel model = new AvatarModel ();
			model.CreateFashionAvatarModel (basemodel, body);
			model.SetWeapon (weapon, weaponType);			
			return model;
		}

		//创建singleModel
		/// <summary>
		/// 创建singleModel
		/// </summary>
		/// <param name="resName">
		/// A <see cref="System.String"/>
		/// 资源名称路径，eg：/Resources/singleModel/singleModel_01.u3d
		/// </param>
		/// <returns>
		/// A <see cref="Model"/>
		/// 使用方法：Model 变量 = ModelFact.CreateSingleModel("xxx");
		/// </returns>
		public static Model CreateSingleModel (string resName)
		{
			SingleModel model = new SingleModel ();
			model.CreateSingleModel (resName);
			return model;
		}

		//销毁singleModel
		/// <summary>
		/// 销毁传入的Model
		/// </summary>
		/// 
		/// <param name="model">
		/// A <see cref="Model"/>
		/// 要销毁的Model，eg：SingleModel
		/// 
		/// singleModel可以直接调用DestroyModel方法销毁：variable.DestroyModel();
		/// 
		/// </param>
		public static void DestorySingleModel (Model model)
		{
			// Forwards to the model's own DestroyModel, so it works for any Model, not only
			// SingleModel.
			model.DestroyModel ();
		}
		
		//创建武器特效
		public static void CreateWeaponEffect (int weapon, Model model,bool isGui = false)
		{
			// An async AvatarModel only gets the weapon id and GUI flag stored and nothing is
			// created here; an async model of any other type is left unchanged.
			if (model.isAsync) {
				if (model is AvatarModel) {
					AvatarModel temp_m = model as AvatarModel;
					temp_m.effect_weapon = weapon;
					temp_m.effect_weapon_isGui = isGui;
				}
				return;
			}
			
			s_item_info.s_item_info_data item_info_d = s_item_info.GetDataById (weapon);
			// Only quality 5 or 6 gets weapon effects; every other quality returns with nothing
			// created.
			if (item_info_d.quality == 5 || item_info_d.quality == 6) {//橙色装备或者金色装备
				if (!string.IsNullOrEmpty (item_info_d.effect)) {//如果带有特效
					// The effect field holds comma-separated effect ids. For "12,0,34", effects 12
					// and 34 are created and 0 is skipped. int.Parse throws on any non-numeric or
					// empty entry, such as one left by a trailing comma.
					string[] effects = item_info_d.effect.Split (',');
					int effectId = 0;
					for (int i=0; i<effects.Length; i++) {
						effectId = int.Parse (effects [i]);
						if (effectId > 0) {
							//创建模型特效
							GameObject effect = App.game.sceneMgr.effectManager.CreateModelEffect (effectId, model);
							if (model is AvatarModel) {
								AvatarModel temp = model as AvatarModel;
								// Created effects are kept in the avatar's EquipmentEffect list;
								// for non-avatar models they are not tracked here.
								temp.EquipmentEffect.Add (effect);
							}
							
							if (isGui) {
								ParticleScaler pscaler = effect.GetComponent<ParticleScaler> ();
								// MainPlayerInfo wins over Profile. With a localScale.x of 0.01
								// the scale is 1.1 under MainPlayerInfo and 1.5 under Profile.
								// With neither instance present it stays 1.
								float scale = 1f;
								if (null != MainPlayerInfo.Instance) {
									scale = MainPlayerInfo.Instance.transform.localScale.x * 110.0f;
								} else if (null != Profile.Instance) {
									scale = Profile.Instance.transform.localScale.x * 150.0f;
								}
								pscaler.Scale (scale, false);
								ParticleSystem[] pss = effect.GetComponentsInChildren<ParticleSystem> ();
								for (int j=0; j<pss.Length; j++) {
									// After rescaling, particles already emitted by both the
									// ParticleSystem and the ParticleEmitter components are
									// discarded.
									pss [j].Clear ();
								}
								
								ParticleEmitter[] pes = effect.GetComponentsInChildren<ParticleEmitter> ();
								for (int j=0; j<pes.Length; j++) {
									pes [j].ClearParticles ();
								}
							}
							// Passing true includes inactive children, so every part of the effect
							// ends up on the base model's layer.
							Transform[] transforms = effect.GetComponentsInChildren<Transform> (true);
							foreach (Transform trans in transforms) {
								trans.gameObject.layer = model.baseModel.layer;
							}
						}
					}
				}
			}
		}
		
		//创建角色特效
		public static void CreateRoleEffect (int necklace, int head, int weapon, int chest, int ring, int shoes, int career, Model model, bool isGui = false, bool isLocalUse = false)
		{
			// Same deferral as the weapon effect: an async AvatarModel just stores all nine
			// arguments.
			if (model.isAsync) {
				if (model is AvatarModel) {
					AvatarModel temp_m = model as AvatarModel;
					temp_m.effect_body_necklace = necklace;
					temp_m.effect_body_head = head;
					temp_m.effect_body_weapon = weapon;
					temp_m.effect_body_chest = chest;
					temp_m.effect_body_ring = ring;
					temp_m.effect_body_shoes = shoes;
					temp_m.effect_body_career = career;
					temp_m.effect_body_isGui = isGui;
					temp_m.effect_body_isLocalUse = isLocalUse;
				}
				return;
			}
			// Only five slots decide the body effect; the weapon id is stored on async models but
			// plays no part in the quality check.
			int s_1 = s_item_info.GetDataById (necklace).quality;
			int s_2 = s_item_info.GetDataById (head).quality;
			int s_3 = s_item_info.GetDataById (chest).quality;
			int s_4 = s_item_info.GetDataById (ring).quality;
			int s_5 = s_item_info.GetDataById (shoes).quality;
			// Gold is tested first because any set that is all 6 or higher also passes the orange
			// test. Qualities 6,6,6,6,5 fall through to orange; one piece at 4 gives no effect.
			if (s_1 >= 6 && s_2 >= 6 && s_3 >= 6 && s_4 >= 6 && s_5 >= 6) {//同时装备了金色装备
				//创建金色身上特效
				string[] effects = SysDef.GetConfig ("effect_equip_gold").Split (',');
				GameObject effect = App.game.sceneMgr.effectManager.CreateModelEffect (int.Parse (effects [career - 1]), model);
				if (model is AvatarModel) {
					AvatarModel temp = model as AvatarModel;
					temp.EquipmentEffect.Add (effect);
				}
				
				if (isLocalUse) {
					// Stores the spawned effect's instance id in the local user data.
					App.game.localUserData.roleEffectId = effect.GetInstanceID ();
				}
				
				if (isGui) {
					ParticleScaler pscaler = effect.GetComponent<ParticleScaler> ();
					float scale = 1f;
					if (null != MainPlayerInfo.Instance) {
						scale = MainPlayerInfo.Instance.transform.localScale.x * 110.0f;
					} else if (null != Profile.Instance) {
						scale = Profile.Instance.transform.localScale.x * 150.0f;
					}
					
					pscaler.Scale (scale, false);
					ParticleSystem[] pss = effect.GetComponentsInChildren<ParticleSystem> ();
					for (int j=0; j<pss.Length; j++) {
						pss [j].Clear ();
					}
					ParticleEmitter[] pes = effect.GetComponentsInChildren<ParticleEmitter> ();
					for (int j=0; j<pes.Length; j++) {
						pes [j].ClearParticles ();
					}
				}
				
				Transform[] transforms = effect.GetComponentsInChildren<Transform> (true);
				foreach (Transform trans in transforms) {
					trans.gameObject.layer = model.baseModel.layer;
				}
				
			} else if (s_1 >= 5 && s_2 >= 5 && s_3 >= 5 && s_4 >= 5 && s_5 >= 5) {//橙色装备
				//创建橙色身上特效
				string[] effects = SysDef.GetConfig ("effect_equip_orange").Split (',');
				GameObject effect = App.game.sceneMgr.effectManager.CreateModelEffect (int.Parse (effects [career - 1]), model);
				if (model is AvatarModel) {
					AvatarModel temp = model as AvatarModel;
					temp.EquipmentEffect.Add (effect);
				}
				
				if (isLocalUse) {
					App.game.localUserData.roleEffectId = effect.GetInstanceID ();
				}
				
				if (isGui) {
					ParticleScaler pscaler = effect.GetComponent<ParticleScaler> ();
					float scale = 1f;
					if (null != MainPlayerInfo.Instance) {
						scale = MainPlayerInfo.Instance.transform.localScale.x * 110.0f;
					} else if (null != Profile.Instance) {
						scale = Profile.Instance.transform.localScale.x * 150.0f;
					}
					
					pscaler.Scale (scale, false);
					ParticleSystem[] pss = effect.GetComponentsInChildren<ParticleSystem> ();
					for (int j=0; j<pss.Length; j++) {
						pss [j].Clear ();
					}
					ParticleEmitter[] pes = effect.GetComponentsInChildren<ParticleEmitter> ();
					for (int j=0; j<pes.Length; j++) {
						pes [j].ClearParticles ();
					}
				}
				
				Transform[] transforms = effect.GetComponentsInChildren<Transform> (true);
				foreach (Transform trans in transforms) {
					trans.gameObject.layer = model.baseModel.layer;
				}
			}
		}
		
		/// <summary>
		/// The model must be an AvatarModel, because it is cast without a check. If the resource
		/// fails to instantiate, the method returns before any existing wing is touched.
		/// </summary>
		public static void CreateWing (string resName, Model model, int career = 0)
		{
			GameObject wing = App.game.resMgr.Instantiate (resName, false) as GameObject;
			if (null == wing) {
				return;
			}
			
			// An existing wing is destroyed before the new one takes its place, so an avatar holds
			// only one wingObj.
			if (null != (model as AvatarModel).wingObj) {
				App.game.resMgr.Destory ((model as AvatarModel).wingObj, true, false);
			}
			
			wing.transform.parent = model.GetHookTransform ("fx_chest");
			// A career of 0 means "use the local user's career"; only career 1 gets the small
			// upward offset.
			if (career == 0) {
				career = App.game.localUserData.Career;
			}
			wing.transform.localPosition = Vector3.zero;
			if (career == 1) {
				wing.transform.localPosition = new Vector3 (0, 0.05f, 0);
			}
			
			SkinnedMeshRenderer smr = wing.GetComponentInChildren<SkinnedMeshRenderer> ();
			// Runs only when the renderer has more than two materials. Material 1 gets queue 3019
			// and material 2 gets 3018, so material 2 is drawn before material 1.
			if (smr.materials.Length > 2) {
				Material mat = smr.materials [1];
				mat.renderQueue = 3019;
				mat = smr.materials [2];
				mat.renderQueue = 3018;
			}
			
			// Sets the world rotation, not the local one, after parenting.
			wing.transform.rotation = Quaternion.identity;
			(model as AvatarModel).wingObj = wing;
		}
		
		#region 记录播放过的材质
		/// <summary>
		/// Pairs a material with how many AddMat calls are still unmatched by RemoveMat.
		/// </summary>
		private class PlayMats
		{
			public int count;
			public Material mat;
		}
		
		/// <summary>
		/// A name already listed only raises its count; a new name is added with count 1. Adding
		/// "glow" twice gives one entry with count 2.
		/// </summary>
		public static void AddMat (Material mat)
		{
			for (int i=0; i<playMats.Count; i++) {
				if (mat.name == playMats [i].mat.name) {
					playMats [i].count++;
					return;
				}
			}
			
			PlayMats playmats = new PlayMats ();
			playmats.count = 1;
			playmats.mat = mat;
			playMats.Add (playmats);
		}
		
		/// <summary>
		/// Returns the first material with that name, or null; the count is not changed.
		/// </summary>
		public static Material GetMat (string name)
		{
			for (int i=0; i<playMats.Count; i++) {
				if (name == playMats [i].mat.name) {
					return playMats [i].mat;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Each call lowers the count by one. When it reaches 0, the material is destroyed and its
		/// entry removed, so "glow" added twice needs two removes. An unknown name does nothing.
		/// </summary>
		public static void RemoveMat (string name)
		{
			for (int i=0; i<playMats.Count; i++) {
				if (name == playMats [i].mat.name) {
					playMats [i].count--;
					if (playMats [i].count == 0) {
						UnityEngine.Object.Destroy (playMats [i].mat);
						playMats.RemoveAt (i);
					}
					return;
				}
			}
		}
		
		#endregion
		
	}
}
