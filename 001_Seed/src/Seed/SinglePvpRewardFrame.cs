/*
 * Lists every league as a reward row, highest id first, and marks the row whose score range holds
 * the value passed to Init.
 */
using UnityEngine;
using lib;

namespace Seed
{
	internal class SinglePvpRewardFrame : GUIFrame
	{
		public static SinglePvpRewardFrame Instance = null;
		
		public static void Register(bool isopen = false) 
		{ 
			App.game.guiMgr.RegisterFrame<SinglePvpRewardFrame>("SinglePvpReward"); 
			if (isopen)
				App.game.guiMgr.ShowFrame("SinglePvpReward", false); 
		}
		
		public static void UnRegister() { App.game.guiMgr.UnRegisterFrame("SinglePvpReward", false); }
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("SinglePvpReward_close", SinglePvpReward_close);
			App.game.guiMgr.RegisterCloseEvent("SinglePvpReward", SinglePvpReward_close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("SinglePvpReward_close");
			App.game.guiMgr.UnRegisterCloseEvent("SinglePvpReward");
		}

		public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		
		private void SinglePvpReward_close(string msg)
		{
			UnRegister();
		}
		
		public void Init(int league)
		{
			int dataCount = s_league_info.GetDataCount();
			SinglePvpReward.Instance.singlePvpRewardItems.CreateItems(dataCount);
			s_league_info.s_league_info_data data = null;
			SinglePvpRewardItem item = null;
			
			// i counts rows up from 0 while m counts league ids down; with 4 leagues, row 0 shows
			// id 4 and row 3 shows id 1.
			for(int i= 0, m = dataCount; m > 0 ; i++,m--)
			{
				item = SinglePvpReward.Instance.singlePvpRewardItems.GetSinglePvpRewardItem(i);
				data = s_league_info.GetDataById(m);
				item.icon.spriteName = data.icon;
				item.Name = App.game.multiLangMgr.GetText(data.name);
				item.Score = data.integralMin.ToString();
			
				// Both bounds are inclusive, so a value equal to integralMin or integralMax marks
				// the row as current.
				if(data.integralMin <= league && league <= data.integralMax)
				{
					item.SetIsCur(true);
				}
				else
				{
					item.SetIsCur(false);
				}
				
				
				// Each comma-separated drop packet id fills item slot j, using packet fields 0 and
				// 1 for the icon and field 3 as its text.
				string[] packets=data.dropPacket1.Split(',');
				s_drop_packet_info.s_drop_packet_info_data dropPacket=null;
				int dropid=0;
				string icon_name = string.Empty;
				for(int j=0;j<packets.Length;j++)
				{
					dropid=int.Parse(packets[j]);
					dropPacket=s_drop_packet_info.GetDataById(dropid);
					
					string[] items=dropPacket.packet.Split(',');
					
					icon_name=CommonTools.ItemTypeIcon((ItemType)(int.Parse(items[0])),int.Parse(items[1]));
					item.SetItemInfo(j,icon_name,items[3]);
				}
			}
			
		}
	}
}
