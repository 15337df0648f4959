using UnityEngine;

namespace Seed
{
	/// <summary>
	/// Battle overlay of the boss, pass, wanted, guild and exceed-limit scenes: the boss health
	/// bar, the activity info (people, time, own damage), the damage ranking lines, the courage
	/// boost and the boxes and keys won.
	/// </summary>
	class ActivityMainUIFrame : GUIFrame
	{
		public static ActivityMainUIFrame Instance = null;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<ActivityMainUIFrame>("ActivityMainUI");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("ActivityMainUI", false);
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActivityMainUI", false);
		}
		
		// Courage boosts bought so far.
		public int upCourage = 0;
		
		private long bossHpMax = 1;
		private float leftTime = 0;
		private float perpareTime = 0;
		private float cdTime = 0;
		private float cdMax = 0;
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityMainUI_UpCourage", ActivityMainUI_UpCourage);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ActivityMainUI_UpCourage");
		}
		
		public override void Start()
		{
			base.Start();
			SetBossHpVisility(false);
			ActivityMainUI.instance.PerpareTrans.SetActive(false);
		}
		
		/// <summary>
		/// Counts down the activity time, the preparation time and the courage cooldown.
		/// </summary>
		public override void Update()
		{
			base.Update();
			if (ActivityMainUI.instance == null)
			{
				return;
			}
			if (leftTime > 0)
			{
				leftTime -= Time.deltaTime;
				ActivityMainUI.instance.activityinfo.time.text = CommonTools.FormatTime((int)leftTime);
			}
			if (perpareTime > 0)
			{
				perpareTime -= Time.deltaTime;
				ActivityMainUI.instance.PerpareTime.text = ((int)perpareTime).ToString();
				if (perpareTime <= 0)
				{
					ActivityMainUI.instance.PerpareTrans.SetActive(false);
				}
			}
			if (cdTime > 0)
			{
				cdTime -= Time.deltaTime;
				ActivityMainUI.instance.cdSprite.fillAmount = cdTime > 0 ? cdTime / cdMax : 0;
				ActivityMainUI.instance.cdNum.text = cdTime > 0 ? ((int)cdTime + 1).ToString() : string.Empty;
				ActivityMainUI.instance.powerUpBc.enabled = cdTime <= 0;
			}
		}
		
		private void ActivityMainUI_UpCourage(string msg)
		{
			UpCourageFrame.Register(true);
		}
		
		public void SetBossHpVisility(bool visible)
		{
			ActivityMainUI.instance.BossHp.gameObject.SetActive(visible);
		}
		
		public void SetBossName(string name)
		{
			ActivityMainUI.instance.BossHp.bossname.text = name;
		}
		
		public void SetBossLevel(int level)
		{
			ActivityMainUI.instance.BossHp.lvl.text = level.ToString();
		}
		
		public void SetBossHp(long hp, long hpMax)
		{
			bossHpMax = hpMax > 0 ? hpMax : 1;
			UpdateBossHp(hp, true);
		}
		
		/// <summary>
		/// The green bar shows the health left; the red bar behind it marks the health before the
		/// last hits and follows at once only when immediately is set.
		/// </summary>
		public void UpdateBossHp(float hp, bool immediately = false)
		{
			BossHpBar bar = ActivityMainUI.instance.BossHp;
			float ratio = Mathf.Clamp01(hp / bossHpMax);
			bar.greenbar.transform.localScale = new Vector3(ratio, 1, 1);
			if (immediately || bar.redbar.transform.localScale.x < ratio)
			{
				bar.redbar.transform.localScale = new Vector3(ratio, 1, 1);
			}
			bar.count.text = ((long)System.Math.Max(hp, 0)).ToString() + "/" + bossHpMax.ToString();
		}
		
		public void SetPeopleCount(int count)
		{
			ActivityMainUI.instance.activityinfo.peoplecount.text = count.ToString();
		}
		
		/// <summary>
		/// seconds left until the activity ends.
		/// </summary>
		public void SetTime(int seconds)
		{
			leftTime = seconds;
			ActivityMainUI.instance.activityinfo.time.text = CommonTools.FormatTime(seconds);
		}
		
		/// <summary>
		/// Shows the preparation countdown until the boss can be attacked.
		/// </summary>
		public void SetPerpareTime(int seconds)
		{
			perpareTime = seconds;
			ActivityMainUI.instance.PerpareTrans.SetActive(seconds > 0);
			ActivityMainUI.instance.PerpareTime.text = seconds.ToString();
		}
		
		public void SetEncourageCount(int count)
		{
			upCourage = count;
			ActivityMainUI.instance.activityinfo.count.text = count.ToString();
		}
		
		public void SetOwnerValue(string value)
		{
			ActivityMainUI.instance.activityinfo.value.text = value;
		}
		
		/// <summary>
		/// Cooldown in seconds before the next courage boost can be bought.
		/// </summary>
		public void SetCD(int seconds)
		{
			cdTime = seconds;
			cdMax = seconds > 0 ? seconds : 1;
			ActivityMainUI.instance.powerUpBc.enabled = seconds <= 0;
		}
		
		/// <summary>
		/// Plays the courage effect on the player who bought the boost.
		/// </summary>
		public void SetEffect(long roleId)
		{
			PlayerObject player = ObjectContainer.GetPlayerObject(roleId);
			if (player != null)
			{
				player.PlaySkillEffect();
			}
		}
		
		/// <summary>
		/// Fills ranking line index with a name and a damage text, adding lines as needed.
		/// </summary>
		public void UpdateItemByIndex(int index, long itemId, string desc1, string desc2)
		{
			MainActivityItem item = ActivityMainUI.instance.GetMainActivityItemByIndex(index);
			if (item == null)
			{
				ActivityMainUI.instance.AddMainActivityItem(itemId, desc1, desc2);
				return;
			}
			item.itemid = itemId;
			item.desc1.text = desc1;
			item.desc2.text = desc2;
		}
		
		/// <summary>
		/// A box or key dropped by the boss flies to its counter.
		/// </summary>
		public void setBoxKey(lib.Item item)
		{
			ActivityMainUI.instance.CreateReward(CommonTools.GetPackageResIconName((int)item.type, (int)item.item_id), (int)item.num);
		}
	}
}
