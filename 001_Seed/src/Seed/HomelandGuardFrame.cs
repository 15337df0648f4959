/*
 * Runs the homeland guard panel, where the player picks exactly three pets, confirms, and then
 * watches a countdown of the guard time. Which pets are selected is kept in
 * HomelandGuard.Instance.myPets, and this frame reads that list through getSelectPetID. Pet data
 * comes in through addPetInfo. setMyPetListItem groups and sorts that data and pushes it into
 * HomelandGuard's scroll view. The isGuarding flag blocks selection changes and drives the
 * per-frame countdown, so it must be set before guardTime is called or the timer stays at zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	class HomelandGuardFrame : GUIFrame
	{
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while this
		/// frame's events are registered.
		/// </summary>
		public static HomelandGuardFrame Instance;
		/// <summary>
		/// Set from outside this class. While it is true, selecting and deselecting pets show a tip
		/// and do nothing, and Update counts remainTime down.
		/// </summary>
		public bool isGuarding = false;
		private int remainTime;
		/// <summary>
		/// Collects frame-time fractions so that remainTime drops once per whole second.
		/// </summary>
		private float timer;
		/// <summary>
		/// Filled by addPetInfo and rebuilt in place by sortPetList.
		/// </summary>
		private List<HomelandPetInfo> allPets = new List<HomelandPetInfo>();


		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<HomelandGuardFrame>("HomelandGuard");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("HomelandGuard");
		}

		/// <summary>
		/// Every key registered here is removed again in UnRegisteEvents. The window's close event
		/// goes to the same handler as the close button.
		/// </summary>
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("HomelandGuard_selectpet", new GUIMgr.ButtonEvent(this.selectPet));
			App.game.guiMgr.RegisterEvent("HomelandGuard_cancleselectpet", new GUIMgr.ButtonEvent(this.cancleSelectPet));
			App.game.guiMgr.RegisterEvent("HomelandGuard_startguard", new GUIMgr.ButtonEvent(this.startGuard));
			App.game.guiMgr.RegisterEvent("HomelandGuard_close", new GUIMgr.ButtonEvent(this.guardClose));
			App.game.guiMgr.RegisterCloseEvent("HomelandGuard",new GUIMgr.ButtonEvent(this.guardClose));
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("HomelandGuard_selectpet");
			App.game.guiMgr.UnRegisterEvent("HomelandGuard_cancleselectpet");
			App.game.guiMgr.UnRegisterEvent("HomelandGuard_startguard");
			App.game.guiMgr.UnRegisterEvent("HomelandGuard_close");
			App.game.guiMgr.UnRegisterCloseEvent("HomelandGuard");
		}

		public override void Update()
		{
			base.Update();
			if(isGuarding)
			{
				timer += Time.deltaTime;
				// Subtracting 1 instead of zeroing keeps the remainder. For example, a timer of
				// 1.03 leaves 0.03, so the next tick comes 0.97 s later. Only one second is taken
				// per frame, even after a long frame.
				if (timer >= 1) 
				{
					remainTime--;
					timer--;
					string timeStr = CommonTools.FormatTime(remainTime);
					// At zero or below the label is blanked. isGuarding stays true, so remainTime
					// keeps decreasing while the label stays empty.
					if(remainTime > 0)
					{
						HomelandGuard.Instance.setGuardTime(timeStr);
					}
					else
					{
						HomelandGuard.Instance.setGuardTime(string.Empty);
					}
				}
			}
		}


		/// <summary>
		/// msg is the pet ID as text, and int.Parse throws if it is not numeric. The button
		/// toggles: a selected pet is deselected, otherwise the pet is added unless three are
		/// already selected.
		/// </summary>
		private void selectPet(string msg)
		{
			if(isGuarding)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000106));
				return;
			}

			List<int> petList = getSelectPetID();
			int id = int.Parse(msg);
			Debuger.LogError(HomelandGuard.Instance.ifContainTargetItem(id));
			if (HomelandGuard.Instance.ifContainTargetItem(id))
			{
				cancleSelectPet(msg);
			} 
			else
			{
				// Three is the most that can be chosen here and the fewest startGuard accepts, so
				// confirmation sends exactly the pets picked.
				if(petList.Count >= 3)
				{
					ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000082));
					return;
				}
				
				HomelandGuard.Instance.selectItem(id);
			}
		}
		
		private void cancleSelectPet(string msg)
		{
			if(isGuarding)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000106));
				return;
			}

			// An empty msg is ignored before parsing.
			if(string.IsNullOrEmpty(msg))
			{
				return;
			}

			int id = int.Parse(msg);
			HomelandGuard.Instance.cancleSelectItem(id);
		}

		/// <summary>
		/// Refuses with a tip if fewer than three pets are filled. Otherwise it opens a dialog
		/// whose callback, startGuardConfirm, sends the request.
		/// </summary>
		private void startGuard(string msg)
		{
			List<int> petList = getSelectPetID();
			if (petList.Count < 3)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000056));
				return;
			}

			string selectMsg = string.Empty;
			
			selectMsg = App.game.multiLangMgr.GetText(10000098);
			SelectDialogFrame.SelectDisplay(selectMsg, string.Empty, App.game.multiLangMgr.GetText("cancel"), App.game.multiLangMgr.GetText("sure"), startGuardConfirm);
		}

		/// <summary>
		/// Choice 1 only dismisses the dialog. Choice 2 dismisses it, sends the first three
		/// selected IDs and closes this frame. Any other value does nothing.
		/// </summary>
		private void startGuardConfirm(int choice)
		{
			if(choice == 1)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog");
			}
			else if(choice == 2)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog");

				// The selection is read again when the player confirms, not when the dialog
				// opened. Indexing throws if fewer than three slots are filled by then.
				List<int> petList = getSelectPetID();
				MsgHomeland.HomelandGuardStart(petList[0], petList[1], petList[2]);

				closeFrame();
			}
		}

		/// <summary>
		/// Slots whose ItemID is below zero count as empty and are skipped, so the result keeps the
		/// myPets order with no gaps.
		/// </summary>
		private List<int> getSelectPetID()
		{
			List<int> petList = new List<int>();
			foreach(HomelandPetItem item in HomelandGuard.Instance.myPets)
			{
				if(item.ItemID >= 0)
				{
					petList.Add(item.ItemID);
				}
			}
			return petList;
		}
		
		private void guardClose(string msg)
		{
			closeFrame();
		}

		private void closeFrame()
		{
			App.game.guiMgr.CloseFrame("HomelandGuard");
			UnRegister();
		}


		/// <summary>
		/// Resolves the icon and quality through CommonTools and maps the status with
		/// getHomePetState, then appends without checking for duplicates.
		/// </summary>
		public void addPetInfo(int id, int quality, int combat, homeland.HomePetStatus state)
		{
			HomelandPetInfo petItem = new HomelandPetInfo ();
			petItem.id = id;
			petItem.icon = CommonTools.getPetIcon (id);
			petItem.quality = CommonTools.getPetQuality (id, quality);
			petItem.combat = combat;
			petItem.state = getHomePetState(state);

			allPets.Add (petItem);
		}

		/// <summary>
		/// Sorts by combat, highest first: it returns 1 when x is weaker. For example, 50, 80, 65
		/// becomes 80, 65, 50.
		/// </summary>
		int CompaerPet(HomelandPetInfo x, HomelandPetInfo y)
		{
			if(x.combat < y.combat)
			{
				return 1;
			}
			else if(x.combat == y.combat)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Rebuilds allPets as state 0 pets, then state 3, then state 2, each group sorted by
		/// combat. Pets mapped to -1 are dropped, and equal combat values may swap, because
		/// List.Sort is not stable.
		/// </summary>
		void sortPetList()
		{
			List<HomelandPetInfo> MyPets = new List<HomelandPetInfo>();
			List<HomelandPetInfo> GuardPets = new List<HomelandPetInfo>();
			List<HomelandPetInfo> BattlePets = new List<HomelandPetInfo>();
			foreach(HomelandPetInfo petItem in allPets)
			{
				if(petItem.state == 0)
				{
					MyPets.Add(petItem);
				}
				if(petItem.state == 3)
				{
					GuardPets.Add(petItem);
				}
				if(petItem.state == 2)
				{
					BattlePets.Add(petItem);
				}
			}

			allPets.Clear();

			MyPets.Sort(CompaerPet);
			GuardPets.Sort(CompaerPet);
			BattlePets.Sort(CompaerPet);

			foreach(HomelandPetInfo petItem in MyPets)
			{
				allPets.Add(petItem);
			}
			foreach(HomelandPetInfo petItem in GuardPets)
			{
				allPets.Add(petItem);
			}
			foreach(HomelandPetInfo petItem in BattlePets)
			{
				allPets.Add(petItem);
			}
		}

		/// <summary>
		/// Does not clear the scroll view itself; it only adds one item per pet in sorted order.
		/// </summary>
		public void setMyPetListItem()
		{
			sortPetList();
			foreach (HomelandPetInfo petItem in allPets)
			{
				HomelandGuard.Instance.addItemToScrollView(petItem.id, petItem.icon, petItem.quality, petItem.combat, petItem.state);
			}
		}

		public void petItemIsGuarding(int id, int quality, int combat)
		{
			HomelandGuard.Instance.petItemIsGuarding(id, CommonTools.getPetIcon(id), CommonTools.getPetQuality(id, quality), combat);
		}

		/// <summary>
		/// Shows an empty label and sets remainTime to zero when not guarding or when time is at or
		/// below zero. Otherwise it restarts the timer so the first decrement comes a full second
		/// later.
		/// </summary>
		public void guardTime(int time)
		{
			if(!isGuarding || time <= 0)
			{
				remainTime = 0;
				HomelandGuard.Instance.setGuardTime(string.Empty);
			}
			else
			{
				remainTime = time;
				timer = 0;
				string timeStr = CommonTools.FormatTime(remainTime);
				HomelandGuard.Instance.setGuardTime(timeStr);
			}
		}

		/// <summary>
		/// Produces the codes that sortPetList groups by: WAIT is 0, OCCUPY is 2, DEFENSE is 3, and
		/// any other status is -1. No status maps to 1.
		/// </summary>
		public int getHomePetState(homeland.HomePetStatus state)
		{
			switch(state)
			{
			case homeland.HomePetStatus.WAIT:
				return 0;
			case homeland.HomePetStatus.OCCUPY:
				return 2;
			case homeland.HomePetStatus.DEFENSE:
				return 3;
			default:
				return -1;
			}
		}
	}
}
