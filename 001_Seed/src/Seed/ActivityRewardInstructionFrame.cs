using UnityEngine;
using Boomlagoon.JSON;

namespace Seed
{
	/// <summary>
	/// Reward tiers of a ranking activity. The activity list sets activityType and activityID
	/// before it opens; each entry of the activity's "packages" array is one tier with a "name" and
	/// a "package" array of [type, id, count] triples.
	/// </summary>
	class ActivityRewardInstructionFrame : GUIFrame
	{
		public static ActivityRewardInstructionFrame Instance = null;
		public static int activityID = 0;
		public static int activityType = 0;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ActivityRewardInstructionFrame>("ActivityRewardInstruction");
			App.game.guiMgr.ShowFrame("ActivityRewardInstruction", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActivityRewardInstruction", false);
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityRewardInstruction_Close", ActivityRewardInstruction_Close);
			App.game.guiMgr.RegisterCloseEvent("ActivityRewardInstruction", ActivityRewardInstruction_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ActivityRewardInstruction_Close");
			App.game.guiMgr.UnRegisterCloseEvent("ActivityRewardInstruction");
		}
		
		public override void Start()
		{
			base.Start();
			
			JSONObject activity = JSONObject.Parse(MsgActivities.getJasonAryByType(activityType, activityID));
			JSONArray packages = activity.GetArray("packages");
			for (int i = 0; i < packages.Length; i++)
			{
				JSONObject package = JSONObject.Parse(packages[i].ToString());
				ActivityRewardInstruction.Instance.AddGiftItem(package.GetString("name"));
				
				// The first three tiers are the fixed slots; later ones are rows of the list.
				RechargeActivityGift gift = null;
				if (i == 0)
				{
					gift = ActivityRewardInstruction.Instance.firstGift;
				}
				else if (i == 1)
				{
					gift = ActivityRewardInstruction.Instance.secondGift;
				}
				else if (i == 2)
				{
					gift = ActivityRewardInstruction.Instance.thirdGift;
				}
				
				JSONArray items = package.GetArray("package");
				for (int j = 0; j < items.Length; j++)
				{
					JSONArray itemData = JSONArray.Parse(items[j].ToString());
					int type = int.Parse(itemData[0].Str);
					int itemId = int.Parse(itemData[1].Str);
					int count = int.Parse(itemData[2].Str);
					string bg = CommonTools.GetPackageQualityBg(itemId, type);
					string icon = CommonTools.GetPackageResIconName(type, itemId);
					string name = CommonTools.GetPackageResName(type, itemId);
					if (gift != null)
					{
						gift.addItem(bg, icon, name, count, itemId.ToString());
					}
					else
					{
						ActivityRewardInstruction.Instance.addRewardItemOfFirstGift(i - 3, bg, icon, name, count, itemId.ToString());
					}
				}
			}
		}
		
		private void ActivityRewardInstruction_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("ActivityRewardInstruction");
			UnRegister();
		}
	}
}
