/*
 * Shows a wing-acquired dialog with the wing model drawn in the GUI. Init(wingLv) reads the wing
 * row, sets the name label, and instantiates the model under the view's model anchor. It then
 * moves the model and the effect model onto the "GUI" layer. Start adds lights to that anchor.
 * Confirm calls WingFrame.ShowModel, then closes and unregisters.
 */
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// 翅膀获得界面
	/// </summary>
	internal class WingEffectFrame : GUIFrame
	{
		/// <summary>
		/// Created in Init and destroyed through resMgr in UnRegisteEvents.
		/// </summary>
		private GameObject model;
		
		public WingEffectFrame()
		{
		}
		
		public static WingEffectFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<WingEffectFrame>("WingEffect");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("WingEffect",false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("WingEffect_Confirm",new GUIMgr.ButtonEvent(this.WingEffect_Confirm));
		}
		
		public override void UnRegisteEvents()
		{
			App.game.resMgr.Destory(model, false, true);
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("WingEffect_Confirm");
		}
		
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Start()
		{
			base.Start();
			CommonTools.CreateLights(WingEffect.Instance.model.transform);
		}
		
		public override void Update()
		{
			base.Update();
		}

		private void WingEffect_Confirm(string msg)
		{
			WingFrame.Instance.ShowModel();
			App.game.guiMgr.CloseFrame("WingEffect");
			WingEffectFrame.UnRegister();
		}

		public void Init(int wingLv)
		{
			s_wing_info.s_wing_info_data dt = s_wing_info.GetDataById(wingLv);
			WingEffect.Instance.Name.text = App.game.multiLangMgr.GetText(dt.name_id);
			
			this.model = App.game.resMgr.Instantiate(dt.model_id, false) as GameObject;
			SkinnedMeshRenderer meshRenderer = this.model.GetComponentInChildren<SkinnedMeshRenderer>();
			// Only when there are more than two materials, the third one gets render queue 3100.
			// That is above Unity's transparent queue of 3000, so it draws after transparent
			// geometry.
			if(meshRenderer.materials.Length > 2)
			{
				Material m = meshRenderer.materials[2];
				m.renderQueue = 3100;
			}

			// Every child, including inactive ones, goes onto the "GUI" layer so the whole
			// hierarchy renders with the GUI.
			int lp = LayerMask.NameToLayer("GUI");
			this.model.layer = lp;
			Transform[] ts = this.model.GetComponentsInChildren<Transform>(true);
			foreach (Transform child in ts)
			{
				child.gameObject.layer = lp;
			}
			// Position, scale 90 and rotation are set after parenting, so position and scale are
			// relative to the anchor.
			this.model.transform.parent = WingEffect.Instance.model.transform;
			this.model.transform.localPosition = new Vector3(0f, -40f, 500f);
			float s = 90f;
			this.model.transform.localScale = new Vector3(s, s, s);
			this.model.transform.eulerAngles = new Vector3(270f, 0f, 0f);


			WingEffect.Instance.model.UpCount = 0;
			WingEffect.Instance.effectModel.UpCount = 0;
			WingEffect.Instance.effectModel.gameObject.layer = lp;
			Transform[] UIBGTrans = WingEffect.Instance.effectModel.gameObject.GetComponentsInChildren<Transform>(true);
			foreach(Transform child in UIBGTrans)
			{
				child.gameObject.layer = lp;
			}
		}
	}
}
