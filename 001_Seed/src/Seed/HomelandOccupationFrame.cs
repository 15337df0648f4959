/*
 * Runs the pet-selection screen for a homeland fight, acting as the controller between GUI events
 * and the HomelandOccupation view singleton, which holds the selected slots and the visible lists.
 * The caller fills `allPets` through addPetInfo, then calls setMyPetListItem to sort and push them
 * into the scroll view; enemy pets go straight to the view. Clicks on pets toggle them in the
 * view's slots, with at most three selected. fightStart needs exactly three selected pets and
 * sends the fight request, passing `isOccupy` (set earlier by setOccupationState) so the server
 * knows which kind of fight it is.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace Seed
{
	class HomelandOccupationFrame : GUIFrame
	{
		public static HomelandOccupationFrame Instance;
		/// <summary>
		/// Set by setOccupationState and later passed to the fight request, so setOccupationState
		/// must be called before a fight starts.
		/// </summary>
		private bool isOccupy;
		/// <summary>
		/// Kept so that fightStartConfirm, which gets only the dialog choice, can still send the
		/// fight for the target chosen in fightStart.
		/// </summary>
		private long targetID;
		/// <summary>
		/// Accumulated by addPetInfo and reordered in place by sortPetList.
		/// </summary>
		private List<HomelandPetInfo> allPets = new List<HomelandPetInfo>();

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<HomelandOccupationFrame>("HomelandOccupation");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("HomelandOccupation");
		}

		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("HomelandOccupation_selectpet", selectPet);
			App.game.guiMgr.RegisterEvent("HomelandOccupation_cancleselectpet",cancleSelectPet);
			App.game.guiMgr.RegisterEvent("HomelandOccupation_fightstart",fightStart);
            App.game.guiMgr.RegisterEvent("HomelandOccupation_close", occupationClose);
			App.game.guiMgr.RegisterCloseEvent("HomelandOccupation",occupationClose);
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("HomelandOccupation_selectpet");
			App.game.guiMgr.UnRegisterEvent("HomelandOccupation_cancleselectpet");
			App.game.guiMgr.UnRegisterEvent("HomelandOccupation_fightstart");
			App.game.guiMgr.UnRegisterEvent("HomelandOccupation_close");
            App.game.guiMgr.UnRegisterCloseEvent("HomelandOccupation");
		}

		/// <summary>
		/// Handles a click on a pet. Busy pets are ignored. A pet that is already selected is
		/// deselected instead, so a second click works as a toggle. A new pet is added only while
		/// fewer than three slots are filled.
		/// </summary>
		private void selectPet(string msg)
		{
			List<int> selectPetID = getSelectPetID();
			int selectID = int.Parse(msg);
			if(!HomelandOccupation.Instance.ifTargetPetFree(selectID))
			{
				return;
			}

			if(HomelandOccupation.Instance.ifContainTargetItem(selectID)){
				cancleSelectPet (msg);
				return;
			}

			if(selectPetID.Count >= 3)
			{	
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000082));
				return ;
			}

			HomelandOccupation.Instance.selectItem(selectID);
		}
		
		private void cancleSelectPet(string msg)
		{
			if(string.IsNullOrEmpty(msg)) {return ;}
			int cancleID = int.Parse(msg);
			HomelandOccupation.Instance.cancleSelectItem(cancleID);
		}
		/// <summary>
		/// `msg` carries the target id, which is stored in `targetID` for the confirm path. Only
		/// the first three selected ids are sent.
		/// </summary>
		private void fightStart(string msg)
		{
			targetID = long.Parse(msg);
			List<int> selectPetID = getSelectPetID();

			if(selectPetID.Count < 3)
			{
				ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000057));
				return ;
			}

			if(isOccupy)
			{
				string testMessage = string.Empty;
				if(string.IsNullOrEmpty(testMessage))
				{
					MsgHomeland.HomelandFightStart(targetID,selectPetID[0],selectPetID[1],selectPetID[2],isOccupy);
					closeFrame();
				}
				else
				{
					SelectDialogFrame.SelectDisplay(testMessage,string.Empty,App.game.multiLangMgr.GetText("cancel"),App.game.multiLangMgr.GetText("sure"),fightStartConfirm);
				}			
			}
			else
			{
				MsgHomeland.HomelandFightStart(long.Parse(msg), selectPetID[0], selectPetID[1], selectPetID[2],isOccupy);
				closeFrame();
			}
		}

		/// <summary>
		/// Choice 1 only dismisses the dialog. Choice 2 also rebuilds the selection from the view,
		/// because it may have changed while the dialog was open, and then sends the fight.
		/// </summary>
		private void fightStartConfirm(int choice)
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

				List<int> selectPetID = getSelectPetID();
				MsgHomeland.HomelandFightStart(targetID,selectPetID[0],selectPetID[1],selectPetID[2],isOccupy);
				closeFrame();
			}					
		}

		/// <summary>
		/// Reads the selection back from the view's slots each time instead of caching it. A slot
		/// whose ItemID is 0 or less counts as empty, so the result has between zero and as many
		/// entries as there are slots.
		/// </summary>
		private List<int> getSelectPetID()
		{
			List<int> selectPetID = new List<int>();
			foreach(HomelandPetItem item in  HomelandOccupation.Instance.myPets)
			{
				if(item.ItemID > 0)
				{
					selectPetID.Add(item.ItemID);
				}
			}
			return selectPetID;
		}

		private void occupationClose(string msg)
		{
			closeFrame();
		}

		/// <summary>
		/// Closes and also unregisters, so the frame must be registered again before it is shown
		/// next time.
		/// </summary>
		private void closeFrame()
		{
			App.game.guiMgr.CloseFrame("HomelandOccupation");
            UnRegister();
		}

		/// <summary>
		/// Picks one text id for both the button and the title. Occupy mode always uses the occupy
		/// text; otherwise the text depends on whether the current home is the player's own.
		/// </summary>
		public void setOccupationState(bool occupy)
		{
			isOccupy = occupy;

			if(isOccupy)
			{
				HomelandOccupation.Instance.setButtonName(App.game.multiLangMgr.GetText(10000032));
				HomelandOccupation.Instance.SetTitleLabel(App.game.multiLangMgr.GetText(10000032));
			}
            else
			{
				if (HomelandFrame.Instance.isMyHome())
                {
					HomelandOccupation.Instance.setButtonName(App.game.multiLangMgr.GetText(10000096));					
					HomelandOccupation.Instance.SetTitleLabel(App.game.multiLangMgr.GetText(10000096));		
				}
				else
				{
					HomelandOccupation.Instance.setButtonName(App.game.multiLangMgr.GetText(10000034));
					HomelandOccupation.Instance.SetTitleLabel(App.game.multiLangMgr.GetText(10000034));			
				}
			}
		}

		public void setEnemyName(string name)
		{
			string title = App.game.multiLangMgr.GetText(10000040);
			HomelandOccupation.Instance.setEnemyName(title);
		}

		public void setOccupationID(int id)
		{
			HomelandOccupation.Instance.setOccupationEventId(id);
		}

		public void addPetInfo(int id,int quality,int combat,homeland.HomePetStatus state)
		{
			HomelandPetInfo info = new HomelandPetInfo();
			info.id =  id;
			info.icon = CommonTools.getPetIcon(id);
			info.quality = CommonTools.getPetQuality(id,quality);
			info.combat = combat;
			info.state = getHomePetState(state);
			allPets.Add(info);
		}
		/// <summary>
		/// Sorting happens here, so every addPetInfo call must come before this call.
		/// </summary>
		public void setMyPetListItem()
		{
			sortPetList();
			foreach(HomelandPetInfo info in allPets)
			{
				HomelandOccupation.Instance.addItemToScrollView(info.id,info.icon,info.quality,info.combat,info.state);
			}
		}
		/// <summary>
		/// Comparison that puts higher combat first: for combats 100 and 300, it returns 1 for
		/// (100,300), so 300 is listed first.
		/// </summary>
		private int CompaerPet(HomelandPetInfo x,HomelandPetInfo y)
		{
			if(x.combat < y.combat)
				return 1;
			if(x.combat == y.combat)
				return 0;
			return -1;
		}
		/// <summary>
		/// Rebuilds `allPets` as free pets, then occupying pets, then defending pets, each group in
		/// descending combat order. Pets whose state maps to -1 fit no group and are dropped from
		/// the list.
		/// </summary>
		private void sortPetList()
		{
			List<HomelandPetInfo> freeTemp = new List<HomelandPetInfo>();
			List<HomelandPetInfo> offenseTemp = new List<HomelandPetInfo>();
			List<HomelandPetInfo> defenseTemp = new List<HomelandPetInfo>();
			foreach(HomelandPetInfo item in allPets)
			{
				if(item.state == 0)
				{
					freeTemp.Add(item);
				}
				if(item.state == 3)
				{
					offenseTemp.Add(item);
				}
				if(item.state == 2)
				{
					defenseTemp.Add(item);
				}
			}

			allPets.Clear();
			freeTemp.Sort(CompaerPet);	
			offenseTemp.Sort(CompaerPet);
			defenseTemp.Sort(CompaerPet);
			foreach(HomelandPetInfo item in freeTemp)
			{
				allPets.Add(item);
			}
			foreach(HomelandPetInfo item in offenseTemp)
			{
				allPets.Add(item);
			}
			foreach(HomelandPetInfo item in defenseTemp)
			{
				allPets.Add(item);
			}
		}



		public void addEnemyPetItem(int id,int quality,int combat)
		{
			HomelandOccupation.Instance.addItemToEnemyPetList(id,CommonTools.getPetIcon(id),CommonTools.getPetQuality(id,quality),combat);

		}

		/// <summary>
		/// Maps server status to the integer codes that sortPetList groups on and that the view
		/// receives: WAIT is 0, DEFENSE is 2, OCCUPY is 3, and any other status is -1.
		/// </summary>
		private int getHomePetState(homeland.HomePetStatus state)
		{
			switch (state)
			{
				case homeland.HomePetStatus.WAIT:
					return 0;
				case homeland.HomePetStatus.DEFENSE:
					return 2;
				case homeland.HomePetStatus.OCCUPY:
					return 3;
				default:
					return -1;

			}
		}


	}
}
