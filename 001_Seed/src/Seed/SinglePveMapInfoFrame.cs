/*
 * Shows the single-player PVE map info panel and turns its button events into actions on
 * SinglePveMapMgr.Instance and on the SinglePveMapInfo view. Register creates the frame under the
 * name SinglePveMapInfo and shows it; RegisterEvents then binds each button name to a handler and
 * publishes Instance, and UnRegisteEvents undoes both. The enter, sweep, challenge and item
 * handlers first check that the selected map is the head map of the current pass in the local user
 * data, and do nothing otherwise. The sweep handlers also honour sweepButtonProtectionLock, which
 * Update releases after about one second of frame time.
 */
using UnityEngine;
using lib;

namespace Seed
{
	internal class SinglePveMapInfoFrame : GUIFrame
	{
		/// <summary>
		/// While true, both sweep handlers ignore clicks; it is set from outside this class, and
		/// Update clears it once sweepButtonCountdown runs out.
		/// </summary>
		public bool sweepButtonProtectionLock;
		/// <summary>
		/// Seconds left before the sweep lock lifts; Update puts it back to 1 on release, so the
		/// next lock again lasts one second.
		/// </summary>
		private float sweepButtonCountdown = 1f;

		public static 	SinglePveMapInfoFrame Instance = null;

		public
			static	void	Register() { App.game.guiMgr.RegisterFrame<SinglePveMapInfoFrame>("SinglePveMapInfo"); App.game.guiMgr.ShowFrame("SinglePveMapInfo",false);}
		public
			static	void	UnRegister() { App.game.guiMgr.UnRegisterFrame("SinglePveMapInfo",false);}


		public	override	void	RegisterEvents()
		{
			// Instance is published here and cleared in UnRegisteEvents, so it is non-null only
			// while the handlers are bound.
			Instance = this;
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_ClickBg", SinglePveMapInfo_ClickBg);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Close", SinglePveMapInfo_Close);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Enter",SinglePveMapInfo_Enter);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Sweep",SinglePveMapInfo_Sweep);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Sweep5",SinglePveMapInfo_Sweep5);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Challenge",SinglePveMapInfo_Challenge);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Item",SinglePveMapInfo_Item);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_Ask",SinglePveMapInfo_Ask);
			App.game.guiMgr.RegisterEvent("SinglePveMapInfo_AskClose",SinglePveMapInfo_AskClose);
			// The manager's generic close goes to the same handler as the close button, so both
			// paths close and unregister the frame.
			App.game.guiMgr.RegisterCloseEvent("SinglePveMapInfo", SinglePveMapInfo_Close);
		}

		public	override	void	UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_ClickBg");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Close");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Enter");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Sweep");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Sweep5");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Challenge");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Item");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_Ask");
			App.game.guiMgr.UnRegisterEvent("SinglePveMapInfo_AskClose");
			App.game.guiMgr.UnRegisterCloseEvent("SinglePveMapInfo");				
		}
		
		/// <summary>
		/// CloseFrame alone leaves the frame registered; UnRegister afterwards removes it, so
		/// Register can create it again.
		/// </summary>
		public	void	CloseDialog()
		{
			App.game.guiMgr.CloseFrame("SinglePveMapInfo");
			UnRegister();
		}
		
		public	override	void	Start()
		{
			base.Start();
		}

		public	override	void	Update()
		{
			base.Update();
			if(sweepButtonProtectionLock)
			{
				// At 60 frames per second deltaTime is about 0.0167, so the countdown from 1
				// reaches zero after about 60 frames.
				sweepButtonCountdown -= Time.deltaTime;
				if(sweepButtonCountdown <= 0)
				{
					sweepButtonProtectionLock = false;
					sweepButtonCountdown = 1;
				}
			}
		}

		private void SinglePveMapInfo_Close(string msg)
		{
			CloseDialog();
		}

		private void SinglePveMapInfo_ClickBg(string msg)
		{
			CloseDialog();
		}

		private void SinglePveMapInfo_Enter(string msg)
		{
			// The click counts only when the selected mapId equals the HeadMapId stored for the
			// current passId.
			if(App.game.localUserData.SinglePveData.Dec_Maplist[SinglePveMapMgr.Instance.passId].HeadMapId != SinglePveMapMgr.Instance.mapId)
			{
				return;
			}

			// IsChallenge is cleared before Challenge runs, whereas the challenge button sets it
			// to true.
			SinglePveMapMgr.Instance.IsChallenge = false;
			SinglePveMapMgr.Instance.Challenge();
		}

		private void SinglePveMapInfo_Sweep(string msg)
		{
			if(App.game.localUserData.SinglePveData.Dec_Maplist[SinglePveMapMgr.Instance.passId].HeadMapId != SinglePveMapMgr.Instance.mapId)
			{
				return;
			}
			if (sweepButtonProtectionLock)
			{
				return;
			}
			// The single sweep button passes true and the five-sweep button passes false;
			// SinglePveMapMgr decides what the flag does.
			SinglePveMapMgr.Instance.Sweep(true);
		}

		private void SinglePveMapInfo_Sweep5(string msg)
		{
			if(App.game.localUserData.SinglePveData.Dec_Maplist[SinglePveMapMgr.Instance.passId].HeadMapId != SinglePveMapMgr.Instance.mapId)
			{
				return;
			}
			if (sweepButtonProtectionLock)
			{
				return;
			}
			SinglePveMapMgr.Instance.Sweep(false);
		}
	
		private void SinglePveMapInfo_Challenge(string msg)
		{
			if(App.game.localUserData.SinglePveData.Dec_Maplist[SinglePveMapMgr.Instance.passId].HeadMapId != SinglePveMapMgr.Instance.mapId)
			{
				return;
			
			}

			int passid = SinglePveMapMgr.Instance.passId;
	
			SinglePveMapMgr.Instance.IsChallenge = true;
			// IsChallenge is set before the create-map request is sent for the current pass.
			MsgPVE.SendCreateSingleMap(passid , true);
			
		}
	
		private void SinglePveMapInfo_Item(string msg)
		{
			if(App.game.localUserData.SinglePveData.Dec_Maplist[SinglePveMapMgr.Instance.passId].HeadMapId != SinglePveMapMgr.Instance.mapId)
			{
				return;
			}
		
			// msg is parsed as id,rewardIndex,count; for example 1001,4,2 with three reward icons
			// anchors the tip on starItem[4 - 3] = starItem[1].
			int id=int.Parse(msg.Split(',')[0]);
			int rewardIndex=int.Parse(msg.Split(',')[1]);
			int count=int.Parse(msg.Split(',')[2]);
			
			Vector3 pos=new Vector3();
			// Indices below rewardItem.Length address reward icons; larger ones continue into
			// starItem, offset by the reward count.
			if (rewardIndex<SinglePveMapInfo.Instance.rewardItem.Length)
			{
				//如果是奖励图标
				pos=SinglePveMapInfo.Instance.rewardItem[rewardIndex].transform.position;
			}
			else
			{
				pos=SinglePveMapInfo.Instance.starItem[rewardIndex-SinglePveMapInfo.Instance.rewardItem.Length].transform.position;
			}
			// An id of zero shows no tip, even though the message has been parsed and the position
			// found.
			if (id!=0)
			ToolTipsMgr.Instance.CreateItemTips(id,pos,count);
		}
	
	
		
		private	void		SinglePveMapInfo_Ask(string msg)
		{
			SinglePveMapInfo.Instance.SetAskShow(true);
		}
		
		private	void		SinglePveMapInfo_AskClose(string msg)
		{
			SinglePveMapInfo.Instance.SetAskShow(false);
		}

		public void SetStars()
		{
		}
	}
}
