/*
 * Runs the pet degrade screen. Start builds a PetDegradeInfo snapshot (pdi) from the sorted PetMgr
 * pets and the config tables, and UpdateView rebuilds the selected pet's 3D model and pushes pdi
 * to PetDegradeView. GUI events change the selection or, after a TipBox confirmation, send the
 * degrade request; OnPetDegradeResponse then zeroes the pet locally. pdi, selectedPetID, petModel
 * and the static instance are shared across these calls. RegisterEvents and UnRegisteEvents both
 * read PetDegradeView.Instance, and each frame method that indexes pdi.pets needs Start to have
 * run first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	class PetDegradeFrame : GUIFrame
	{
		/// <summary>
		/// Shared view state: currentIndex selects the entry of pets that every per-pet method
		/// reads and writes.
		/// </summary>
		private PetDegradeView.PetDegradeInfo pdi;
		private Model petModel;
		/// <summary>
		/// Kept by id rather than index so the selection can be found again after the view reorders
		/// the list.
		/// </summary>
		private int selectedPetID;

		public PetDegradeFrame ()
		{
		}

		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null outside that window.
		/// </summary>
		private static PetDegradeFrame instance = null;
		public static PetDegradeFrame Instance{ get { return instance; } }


		public static void Register ()
		{
			App.game.guiMgr.RegisterFrame<PetDegradeFrame> ("PetDegrade");
		}


		public static void UnRegister ()
		{
			App.game.guiMgr.UnRegisterFrame ("PetDegrade", false);
		}


		public override void RegisterEvents ()
		{
			instance = this;
		

			// int.Parse throws on a non-numeric index, and selectedPetID must be refreshed before
			// UpdateView reads the selection.
			App.game.guiMgr.RegisterEvent ("PETDEGRADE_SELECTITEM", delegate(string index) {
				pdi.currentIndex = int.Parse (index);
				selectedPetID = GetSelectedPetInfo ().id;
				UpdateView ();
			});

			App.game.guiMgr.RegisterEvent ("DEGRADE_BUTTON", delegate(string e) {

				PetDegradeView.PetDegradeItemInfo info = GetSelectedPetInfo ();
				// Only a resting pet can go on to the degrade request; defending and fighting pets
				// just get a tip.
				switch (info.state) {
				case PetDegradeView.PetState.DEFENSE:
					
					ObtainTipsFrame.AddStringTip (App.game.multiLangMgr.GetText ("pet_degrade_defense_tip"));
					break;
				case PetDegradeView.PetState.FIGHT:
					
					ObtainTipsFrame.AddStringTip (App.game.multiLangMgr.GetText ("pet_degrade_combat_tip"));
					break;
				case PetDegradeView.PetState.REST:
					
					// With the ingot checkbox on, too few blue diamonds for pdi.ingotSpent stops
					// here with a tip.
					if(PetDegradeView.Instance.UseIngotToDegrade && App.game.localUserData.Diaminds_Blue<pdi.ingotSpent){
						ObtainTipsFrame.AddStringTip (App.game.multiLangMgr.GetText (700028));
						break;
					}
					// A pet already at rank 0, level 0 and 0 exp has nothing to return.
					if (info.rankNum == 0 && info.level == 0 && info.currentExp == 0) {
						ObtainTipsFrame.AddStringTip (App.game.multiLangMgr.GetText ("pet_cannot_degrade_tip"));
					} else {
						// The degrade request is sent only from the confirm delegate, so nothing
						// reaches the server until the player accepts the dialog.
						TipBoxFrame.Register (null,
							delegate() {
							MsgPet.SendPetDegrade ();
						}, 
						App.game.multiLangMgr.GetText ("pet_degrade_ask_tip"),
						App.game.multiLangMgr.GetText ("button_cancel"),
						App.game.multiLangMgr.GetText ("button_ensure")
						);
					}
					break;
				}
				// Runs after the switch in every case, including the tip-only ones.
				App.game.guiMgr.ShowFrame("TipBox", false);
			});

			// The unregister call passes a new delegate for the same method and target, which
			// compares equal to this one.
			App.game.localUserData.RegisterSyncLab (new LocalUserData.SyncLab (UpdateMoney));

			PetDegradeView.Instance.onPetListSortCompleted += OnPetListSortCompleted;
			PetDegradeView.Instance.onCheckBoxChanged += OnChechBoxValueChanged;
		}

		public override void UnRegisteEvents ()
		{
			instance = null;

			App.game.guiMgr.UnRegisterEvent ("PETDEGRADE_SELECTITEM");
			App.game.guiMgr.UnRegisterEvent ("DEGRADE_BUTTON");   

			App.game.localUserData.UnRegisterSyncLab (new LocalUserData.SyncLab (UpdateMoney));

			PetDegradeView.Instance.onPetListSortCompleted -= OnPetListSortCompleted;
			PetDegradeView.Instance.onCheckBoxChanged -= OnChechBoxValueChanged;
		}

		public override void Start ()
		{
			base.Start ();
			CommonTools.CreateLights (PetDegradeView.Instance.Model);
			pdi = new PetDegradeView.PetDegradeInfo ();
			pdi.coin = CommonTools.NumberFormat (App.game.localUserData.Coin);
			pdi.ingot = App.game.localUserData.Diaminds_Blue.ToString ();
			pdi.returnRate = PetDegradeFrame.GetFreeReturnRate ();
			// The rate is a fraction shown as a percentage, e.g. 0.5 becomes "50".
			pdi.returnRateStr = App.game.multiLangMgr.GetText (5487, new string[]{ pdi.returnRate * 100f + "" });
			pdi.currentIndex = 0;
			pdi.pets = new List<PetDegradeView.PetDegradeItemInfo> ();

			// Sorting first makes pdi.pets follow PetMgr's sorted order, index for index.
			PetMgr.Instance.PetSort ();

			//宠物<--PetMgr
			PetMgr.PetInfo petInfo = null;
			List<s_pet_info_info.s_pet_info_info_data> pets = null;
			List<s_pet_evolution_info.s_pet_evolution_info_data> evols = null;
			for (int i = 0; i<PetMgr.Instance.petInfoList.Count; i++) {
				petInfo = PetMgr.Instance.GetPetByIndex (i);
				// pets[0] and evols[0] below need each query to return at least one row; an empty
				// result throws.
				pets = s_pet_info_info.GetDataByQuery (new string[]{ "type" }, new string[]{ "==" }, new string[]{ petInfo.Id.ToString () });
				evols = s_pet_evolution_info.GetDataByQuery (new string[]{ "pet_id", "quality" }, new string[]{ "==", "==" }, new string[]{ petInfo.Id.ToString (), petInfo.quality.ToString () });


				PetDegradeView.PetDegradeItemInfo info = new PetDegradeView.PetDegradeItemInfo ();
				info.id = petInfo.Id;
				info.icon = pets [0].icon;
				info.borderName = evols [0].image_kuang;
				info.name = App.game.multiLangMgr.GetText (evols [0].name);
				info.rank = App.game.multiLangMgr.GetText (10295, new string[]{ petInfo.rank + "" });
				info.rankNum = petInfo.rank;
				info.combatPower = petInfo.combat + "";
				info.currentExp = petInfo.curExp;
				info.maxExp = petInfo.expPerLv;
				info.level = petInfo.level;

				// Total exp is curExp + expPerLv * level, e.g. 30 + 100 * 2 = 230, priced by
				// ComputeReturnCoin for the pet's rank.
				info.returnCoin = CommonTools.NumberFormat (ComputeReturnCoin (petInfo.rank, petInfo.curExp + petInfo.expPerLv * petInfo.level));
				// The free amount is the full refund times returnRate, truncated to long, e.g.
				// 1000 * 0.5 = 500.
				info.returnCoinFree = CommonTools.NumberFormat ((long)(ComputeReturnCoin (petInfo.rank, petInfo.curExp + petInfo.expPerLv * petInfo.level) * pdi.returnRate));
				info.returnPill = (ComputeReturnPill (petInfo.rank)).ToString ();
				// This is float math printed as a float, so 3 pills at rate 0.5 shows "1.5".
				info.returnPillFree = (ComputeReturnPill (petInfo.rank) * pdi.returnRate).ToString ();

				info.petEquips = GetPetEquipmentInfo (petInfo);
				// Fighting takes priority over defending, and a pet with neither flag stays
				// resting.
				info.state = PetDegradeView.PetState.REST;
				if (petInfo.fight > 0) {
					info.state = PetDegradeView.PetState.FIGHT;
				} else if (petInfo.defend) {
					info.state = PetDegradeView.PetState.DEFENSE;
				}

				pdi.pets.Add (info);
			}
			// Selects index 0, so an empty pet list throws here.
			selectedPetID = GetSelectedPetInfo ().id;
			UpdateView ();
		}

		public override void Update ()
		{
			base.Update ();
		}

		public void UpdateView ()
		{
			// The previous model is destroyed first so only one pet model exists at a time.
			if (petModel != null) {
				petModel.DestroyModel ();
				GameObject.Destroy (petModel.baseModel);
				petModel = null;
			}
			PetMgr.PetInfo pinfo = PetMgr.Instance.GetPetById (GetSelectedPetInfo ().id);
			s_pet_info_info.s_pet_info_info_data dt = s_pet_info_info.GetDataById (pinfo.Id);
			petModel = ModelFact.CreateSingleModel (dt.model);
			// The view reads the model from the selected item, so it is stored there before pdi is
			// pushed.
			GetSelectedPetInfo ().model = petModel.baseModel;
			PetDegradeView.Instance.UpdateView (pdi);
		}


		/// <summary>
		/// 计算返还金币
		/// </summary>
		/// <returns>The return coin.</returns>
		/// <param name="rank">Rank.</param>
		/// <param name="currentExp">Current exp.</param>
		public static int ComputeReturnCoin (int rank, int currentExp)
		{
			// Both branches price exp by int.Parse of costNum from the first row whose stepNum
			// equals rank.
			if (rank == 0) {
				List<s_pet_levelexp_info.s_pet_levelexp_info_data> info0 = s_pet_levelexp_info.GetDataByQuery (new string[]{ "stepNum" }, new string[]{ "==" }, new string[]{ rank.ToString () });
				return int.Parse (info0 [0].costNum) * currentExp;
			}
			// For example, rank 2 with costNum "5" and 230 exp returns 5 * 230 = 1150.
			List<s_pet_levelexp_info.s_pet_levelexp_info_data> info1 = s_pet_levelexp_info.GetDataByQuery (new string[]{ "stepNum" }, new string[]{ "==" }, new string[]{ rank.ToString () });
			List<s_pet_levelexp_info.s_pet_levelexp_info_data> info2 = s_pet_levelexp_info.GetDataByQuery (new string[]{ "stepNum" }, new string[]{ "<=" }, new string[]{ (rank - 1).ToString () });
			int backCoin = 0;
			return backCoin + int.Parse (info1 [0].costNum) * currentExp;
		}

		/// <summary>
		/// 计算返还进化丹，0阶不返还
		/// </summary>
		/// <returns>The return pill.</returns>
		/// <param name="rank">Rank.</param>
		public static int ComputeReturnPill (int rank)
		{
			if (rank == 0) {
				return 0;
			}
			// Sums costItemNum over every step row with stepNum up to and including rank, so rank
			// 2 adds rows 0, 1 and 2 where they exist.
			List<s_pet_step_info.s_pet_step_info_data> info = s_pet_step_info.GetDataByQuery (new string[]{ "stepNum" }, new string[]{ "<=" }, new string[]{ rank.ToString () });
			int num = 0;
			foreach (var item in info) {
				num += item.costItemNum;
			}
			return num;
		}

		public static List<PetDegradeView.PetEquipItemInfo> GetPetEquipmentInfo (PetMgr.PetInfo petInfo)
		{
			List<PetDegradeView.PetEquipItemInfo> infos = new List<PetDegradeView.PetEquipItemInfo> ();
			// Zero ids are empty slots and are skipped, so the list holds only equipped items.
			foreach(var item in petInfo.equipIds) {
				if (item != 0) {
					s_item_info.s_item_info_data d = s_item_info.GetDataById (item);
					PetDegradeView.PetEquipItemInfo info = new PetDegradeView.PetEquipItemInfo ();
					info.icon = d.icon;
					info.backgroud = CommonTools.GetItemQualityBg (d.quality);
					infos.Add (info);
				}
			}
			return infos;
		}

		public PetDegradeView.PetDegradeItemInfo GetSelectedPetInfo ()
		{
			// No bounds check is done, so currentIndex must stay inside pets.
			return pdi.pets [pdi.currentIndex];
		}

		/// <summary>
		/// Writes the new position of selectedPetID back through the ref parameter; if the id is
		/// absent, currIndex is left unchanged.
		/// </summary>
		public void OnPetListSortCompleted (ref int currIndex)
		{
			for (int i = 0; i < pdi.pets.Count; i++) {
				if (pdi.pets [i].id == selectedPetID) {
					currIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Mirrors the server's reset into the local PetMgr record and then into the selected list
		/// entry, with all refund strings set to "0".
		/// </summary>
		public void OnPetDegradeResponse ()
		{
			PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetById (GetSelectedPetInfo ().id);
			petInfo.rank = 0;
			petInfo.level = 0;
			petInfo.curExp = 0;

			// Copies combat as it stands; UpdateCombatPower is the method that replaces it.
			GetSelectedPetInfo ().combatPower = petInfo.combat + "";
			GetSelectedPetInfo ().rank = App.game.multiLangMgr.GetText (10295, new string[]{ petInfo.rank + "" });
			GetSelectedPetInfo ().rankNum = petInfo.rank;
			GetSelectedPetInfo ().level = petInfo.level;
			GetSelectedPetInfo ().currentExp = petInfo.curExp;
			GetSelectedPetInfo ().returnCoin = "0";
			GetSelectedPetInfo ().returnPill = "0";
			GetSelectedPetInfo ().returnCoinFree = "0";
			GetSelectedPetInfo ().returnPillFree = "0";
			UpdateView ();
		}

		/// <summary>
		/// Only Gold and BlueDiamond syncs refresh the balances and the view; other types are
		/// ignored.
		/// </summary>
		public void UpdateMoney (profile.Sync.SyncType t, int item)
		{
			switch (t) {
			case profile.Sync.SyncType.Gold:
			case profile.Sync.SyncType.BlueDiamond:
				pdi.coin = CommonTools.NumberFormat (App.game.localUserData.Coin);
				pdi.ingot = App.game.localUserData.Diaminds_Blue.ToString ();
				UpdateView ();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Updates the PetMgr record and every list entry with this id, so both stay in step.
		/// </summary>
		public void UpdateCombatPower (int petID, int power)
		{
			PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetById (petID);
			petInfo.combat = power;

			foreach (PetDegradeView.PetDegradeItemInfo item in pdi.pets) {
				if (item.id == petID) {
					item.combatPower = power + "";
				}
			}

			UpdateView ();
		}

		public static float GetFreeReturnRate(){
			// Config row 6017's number field is read as the free rate; float.Parse follows the
			// current culture.
			s_config_info.s_config_info_data data = s_config_info.GetDataById (6017);
			return float.Parse (data.number);
		}

		/// <summary>
		/// Pushes pdi again without rebuilding the pet model.
		/// </summary>
		public void OnChechBoxValueChanged(){
			PetDegradeView.Instance.UpdateView (pdi);
		}
	}
}
