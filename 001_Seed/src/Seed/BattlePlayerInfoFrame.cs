/*
 * Drives the player info panel during battle. Each frame it shows the local actor's health as a
 * bar and a percentage, and shows the damage dealt. In boss scenes it links the auto-revive
 * checkbox to the scene's autoRevive flag and checks the diamond cost, and in other scenes it
 * hides the checkbox. The onChange handler is detached while the value is set in code so that
 * those writes do not run it again.
 */
using UnityEngine;

namespace Seed
{
	class BattlePlayerInfoFrame : GUIFrame
	{

		public static BattlePlayerInfoFrame Instance = null;

		private EventDelegate autoReviveCheckbox;
		/// <summary>
		/// The first time the checkbox delegate runs it only sets this flag; later runs apply the
		/// change.
		/// </summary>
		private bool checkboxHasStarted = false;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
		}

		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("BattlePlayerInfo",false);
		}

		public override void RegisterEvents()
		{
			Instance = this;
		}

		public override void UnRegisteEvents()
		{
			Instance = null;
		}

		public override void Start()
		{
			base.Start ();
			if (App.game.sceneMgr.State is BossSceneState)
			{
				// In boss scenes the checkbox starts from the scene's stored autoRevive value.
				BattlePlayerInfo.Instance.autoRevive.value = ((BossSceneState)App.game.sceneMgr.State).autoRevive;
			}
			else // 去掉副本内的单位信息框里的复活选项。
			{
				BattlePlayerInfo.Instance.autoRevive.transform.localScale = Vector3.zero;
			}

			autoReviveCheckbox = new EventDelegate( () => 
			{
				if (checkboxHasStarted)
				{
					if (App.game.sceneMgr.State is BossSceneState)
					{
						// Detaches every handler so that setting the value below does not run this
						// delegate again; the delegate is added back at the end.
						BattlePlayerInfo.Instance.autoRevive.onChange.RemoveAll(ed => true);
						int needDiamond = int.Parse(SysDef.GetConfig("battle_boss_revive_diamond"));
						// If the player has fewer of resource 3 than the configured revive cost, a
						// tip is shown and the box is forced off.
						if (CommonTools.GetResNum(3) < needDiamond)
						{
							ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000074));
							BattlePlayerInfo.Instance.autoRevive.value = false;
						}
						else if (BattlePlayerInfo.Instance.autoRevive.value && BossRevive.Instance == null)
						{
							ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000107));
						}
						((BossSceneState)App.game.sceneMgr.State).autoRevive = BattlePlayerInfo.Instance.autoRevive.value;
						BattlePlayerInfo.Instance.autoRevive.onChange.Add(autoReviveCheckbox);
					}
				}
				else
				{
					checkboxHasStarted = true;
				}

            } );

			BattlePlayerInfo.Instance.autoRevive.onChange.Add(autoReviveCheckbox);
		}
		
		public override void Update()
		{
			base.Update();
			if (App.game.localUserData.actorData != null)
			{
				// Health is turned into a whole percentage by truncation. Any health above zero
				// shows at least 1%, so HP 5 of 10000 shows 1% instead of 0%.
				float temp = ((float)(App.game.localUserData.actorData.HP)) / App.game.localUserData.actorData.HPMAX * 100;
				int precent = (int)temp;
				if (precent == 0 && temp > 0) { precent = 1; } //避免0.1的血量结果显示0%  改成显示1%
				BattlePlayerInfo.Instance.Precent.text = precent.ToString() + "%";
				BattlePlayerInfo.Instance.SetHp((float)(App.game.localUserData.actorData.HP) /
					App.game.localUserData.actorData.HPMAX);
				BattlePlayerInfo.Instance.SetDamage(CommonTools.NumberFormat(App.game.localUserData.actorData.MyDamage));
			}
		}

		/// <summary>
		/// Sets the checkbox and the boss scene flag from code with the handler detached, so no
		/// diamond check or tip runs. Outside boss scenes nothing changes.
		/// </summary>
		public void SetAutoReviveCheckbox(bool value)
		{
			// Suppress event and ClearAll, add in
			if (App.game.sceneMgr.State is BossSceneState)
			{
				BattlePlayerInfo.Instance.autoRevive.onChange.RemoveAll(ed => true);
				BattlePlayerInfo.Instance.autoRevive.value = value;
				((BossSceneState)App.game.sceneMgr.State).autoRevive = BattlePlayerInfo.Instance.autoRevive.value;
				BattlePlayerInfo.Instance.autoRevive.onChange.Add(autoReviveCheckbox);
			}
		}

		/// <summary>
		/// Shows the team message in the chat bubble, passing 30 with the text, and sets the bubble
		/// to hide itself after a countdown of 5.
		/// </summary>
		public void ResponseTeamMessage(long id, string message)
		{
			BattlePlayerInfo.Instance.chatBubble.transform.localScale= Vector3.one;
			BattlePlayerInfo.Instance.chatBubble.SetChatContent(message, 30);
			BattlePlayerInfo.Instance.chatBubble.autoDestroy = true;
			BattlePlayerInfo.Instance.chatBubble.fadeOutType = ChatBubble.FADE_OUT_TYPE.HIDE;
			BattlePlayerInfo.Instance.chatBubble.destroyCountdown = 5;
		}
	}
}
