/*
 * Drives the wing screen from the s_wing_info table, where each row carries a wing_id, a
 * wing_level_c and a wing_star, and shows the row named by curWingIndex through the Wing view
 * singleton. Start runs Init, which fixes the level range and builds the level, tab and preview
 * widgets. After that, the trio SetSel, ShowProp and ShowModel redraws the selection, the stats
 * and costs, and the 3D preview after each arrow press. ShowProp also fills enoughEvolutionRes and
 * the two material lists, which the upgrade buttons and resource tooltips read later.
 * ResponseWingUpgrade moves the player's wingLv on by one row and redraws.
 */
namespace Seed
{
	using UnityEngine;
	using System.Collections.Generic;
	
	internal class WingFrame
	:GUIFrame
	{
		//光翼当前显示的索引
		private int			curWingIndex;
		//光翼单个类型最大等级
		private int			mMaxLv;
		//光翼种类数
		private int			mWingTypeCount;
		//当前等级资源是否足够（用于进化或升级）
		private bool		enoughEvolutionRes;
		//光翼当前显现角色
		public Model		charactor;
		/// <summary>
		/// Ids and types of the non-coin materials of the shown row, in display-slot order;
		/// Wing_Res indexes both with the slot number, and UnRegisteEvents empties them.
		/// </summary>
		private List<int>	evolutionResesL		= new List<int>();
		private List<int>	evolutionResType	= new List<int>();
		public static WingFrame Instance=null;

		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<WingFrame>("Wing");
		}
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Wing");
		}
		
		public override void RegisterEvents()
		{
			// Instance is set here, not in Register, so it is non-null only while the frame's
			// events are live; WingTapFrame null-checks it.
			Instance=this;
			App.game.guiMgr.RegisterEvent("Wing_Res", new GUIMgr.ButtonEvent(Wing_Res));
			App.game.guiMgr.RegisterEvent("Wing_Evolution", new GUIMgr.ButtonEvent(Wing_Evolution));
			App.game.guiMgr.RegisterEvent("Wing_Upgrade", new GUIMgr.ButtonEvent(Wing_Upgrade));
			App.game.guiMgr.RegisterEvent("Wing_LeftArrow", new GUIMgr.ButtonEvent(Wing_LeftArrow));
			App.game.guiMgr.RegisterEvent("Wing_RightArrow", new GUIMgr.ButtonEvent(Wing_RightArrow));

			// Subscribes UpdateResLab to user data syncs and hands ModelControl to the profile
			// drag handler so drags rotate the preview.
			App.game.localUserData.RegisterSyncLab(UpdateResLab);
			ProfileModelControl.Instance.ModelControl = ModelControl;
		}
		
		public override void UnRegisteEvents()
		{
			// Destroys the preview avatar so it does not outlive the frame, then clears the
			// material lists and removes the sync subscription.
			if (charactor != null)
			{
				charactor.DestroyModel();
				charactor = null;
			}

			evolutionResesL.Clear ();
			evolutionResType.Clear ();
			App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Wing_Res");
			App.game.guiMgr.UnRegisterEvent("Wing_Evolution");
			App.game.guiMgr.UnRegisterEvent("Wing_Upgrade");
			App.game.guiMgr.UnRegisterEvent("Wing_LeftArrow");
			App.game.guiMgr.UnRegisterEvent("Wing_RightArrow");
		}
		
		public override void Start()
		{
			base.Start();
			Init();
		}
		
		public override void Update()
		{
			base.Update();
		}

		/// <summary>
		/// 如果是从COMMON界面关闭，会调用这个
		/// </summary>
		public void Wing_Close()
		{
			// Closes the frame before unregistering it; WingTapFrame calls this when switching
			// tabs or closing the bar.
			App.game.guiMgr.CloseFrame("Wing");
			UnRegister();
		}

		void Wing_Res(string msg)
		{
			// msg carries the slot number as text; it indexes evolutionResesL, evolutionResType
			// and resTran together, and an id of 0 shows no tooltip.
			int tmpIndex	= int.Parse(msg);
			if(evolutionResesL[tmpIndex]!=0)
			{
				ToolTipsMgr.Instance.CreateItemTips(evolutionResesL[tmpIndex], Wing.Instance.resTran[tmpIndex].position, evolutionResType[tmpIndex]);
			}
			return;			
		}
		
		void Wing_Evolution(string msg)
		{
			// Both checks use the row currently shown, which need not be the player's own wingLv
			// row: a level shortfall shows the required level, missing materials show text 12036,
			// and only then is the request sent.
			s_wing_info.s_wing_info_data evolutionData	= s_wing_info.GetDataById(curWingIndex);
			if (evolutionData.level_limit > App.game.localUserData.Level)
			{
				string tipText	= App.game.multiLangMgr.GetText("bag_requiredleveltint", new string[]{evolutionData.level_limit.ToString()});
				ObtainTipsFrame.AddStringTip(tipText);
				return;
			}
			if (!enoughEvolutionRes)
			{
				string tipText	= App.game.multiLangMgr.GetText(12036);
				ObtainTipsFrame.AddStringTip(tipText);
				return;
			}
			MsgWing.SendWingUpgrade();
		}
		
		void Wing_Upgrade(string msg)
		{
			// Same checks and same request as Wing_Evolution; only the button that triggers it
			// differs.
			s_wing_info.s_wing_info_data upgradeData	= s_wing_info.GetDataById(curWingIndex);
			if (upgradeData.level_limit > App.game.localUserData.Level)
			{
				string tipText	= App.game.multiLangMgr.GetText("bag_requiredleveltint", new string[]{upgradeData.level_limit.ToString()});
				ObtainTipsFrame.AddStringTip(tipText);
				return;
			}
			if (!enoughEvolutionRes)
			{
				string tipText	= App.game.multiLangMgr.GetText(12036);
				ObtainTipsFrame.AddStringTip(tipText);
				return;
			}
			MsgWing.SendWingUpgrade();
		}

		void Wing_LeftArrow(string msg)
		{
			s_wing_info.s_wing_info_data tmp	= s_wing_info.GetDataById(curWingIndex);
			// Moves only when a previous wing type exists; the current tab, at zero-based index
			// wing_id-1, is cleared before SetSel marks the new one.
			if (tmp.wing_id>1)
			{
				WingTagItem wingItem = Wing.Instance.wingTagItems.GetTagItem((int)(tmp.wing_id-1));
				wingItem.SetIsSel(false);
				List<s_wing_info.s_wing_info_data> wingLvCh = s_wing_info.GetDataByQuery(new string[]{"wing_id"},new string[]{"=="},new string[]{(tmp.wing_id-1).ToString()});
				// Clamps the player's wingLv into the target type's id range, taking the first and
				// last query results as its lowest and highest ids: with ids 12 to 22, wingLv 5
				// shows 12, wingLv 30 shows 22, and wingLv 15 shows 15.
				if (wingLvCh[0].id > App.game.localUserData.wingLv)
				{
					curWingIndex = wingLvCh[0].id;
				}
				else if (wingLvCh[wingLvCh.Count-1].id < App.game.localUserData.wingLv)
				{
					curWingIndex = wingLvCh[wingLvCh.Count-1].id;
				}
				else
				{
					curWingIndex = App.game.localUserData.wingLv;
				}
				SetSel(false);
				ShowProp();
				ShowModel();
			}
		}

		public void Wing_RightArrow(string msg)
		{
			s_wing_info.s_wing_info_data tmp	= s_wing_info.GetDataById(curWingIndex);
			// Mirror of Wing_LeftArrow, bounded by mWingTypeCount and stepping to wing_id+1 with
			// the same clamping of wingLv.
			if (tmp.wing_id<mWingTypeCount)
			{
				WingTagItem wingItem = Wing.Instance.wingTagItems.GetTagItem((int)(tmp.wing_id-1));
				wingItem.SetIsSel(false);
				List<s_wing_info.s_wing_info_data> wingLvCh = s_wing_info.GetDataByQuery(new string[]{"wing_id"},new string[]{"=="},new string[]{(tmp.wing_id+1).ToString()});
				if (wingLvCh[0].id > App.game.localUserData.wingLv)
				{
					curWingIndex = wingLvCh[0].id;
				}
				else if (wingLvCh[wingLvCh.Count-1].id < App.game.localUserData.wingLv)
				{
					curWingIndex = wingLvCh[wingLvCh.Count-1].id;
				}
				else
				{
					curWingIndex = App.game.localUserData.wingLv;
				}
				SetSel(false);
				ShowProp();
				ShowModel();
			}
		}

		void UpdateResLab(profile.Sync.SyncType type, int item)
		{
			// Ignores the sync type and item and rewrites both currency labels every time.
			Wing.Instance.Coinlabel		= CommonTools.NumberFormat(App.game.localUserData.Coin);
			Wing.Instance.Diamondlabel	= App.game.localUserData.Diaminds_Blue.ToString();
		}

		void Init()
		{
			//设置默认光翼
			if (App.game.localUserData.wingLv == 0)
			{
				// A wingLv of 0 means no wing yet: the first row is granted locally and its model
				// is attached to the player's in-world model, so later lookups by wingLv find a
				// row.
				App.game.localUserData.wingLv									= 1;
				s_wing_info.s_wing_info_data defaultData	= s_wing_info.GetDataById(App.game.localUserData.wingLv);
				PlayerObject p			= ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
				ModelFact.CreateWing(defaultData.model_id, p.model, 0);
			}
			CommonTools.CreateLights(Wing.Instance.Model);
			//设置当前天翼索引
			curWingIndex	= App.game.localUserData.wingLv;
			
			s_wing_info.s_wing_info_data tmp				= s_wing_info.GetDataById(App.game.localUserData.wingLv);
			Wing.Instance.Coinlabel						= CommonTools.NumberFormat(App.game.localUserData.Coin);
			Wing.Instance.Diamondlabel					= App.game.localUserData.Diaminds_Blue.ToString();
			List<s_wing_info.s_wing_info_data> maxWingLv	= s_wing_info.GetDataByQuery(new string[]{"wing_id"}, new string[]{"=="}, new string[]{"1"});
			//最大光翼等级
			mMaxLv										= maxWingLv.Count-1;
			// Each level widget stands for two levels, so mMaxLv 10 gives 5 widgets, which SetSel
			// fills as full, half or empty.
			int _lvCount								= mMaxLv/2;
			Wing.Instance.CreateLvItems(_lvCount);
			// The row whose id equals the row count is taken as the last one, and its wing_id as
			// the number of wing types; every tab starts deselected until SetSel selects the
			// current one.
			s_wing_info.s_wing_info_data lastData				= s_wing_info.GetDataById(s_wing_info.GetDataCount());
			if (null!=lastData)
			{
				int maxWingType		= lastData.wing_id;
				mWingTypeCount		= maxWingType;
				Wing.Instance.wingTagItems.CreateItems(maxWingType);
				WingTagItem tagItem	= null;
				for (int i=0; i<maxWingType; ++i)
				{
					tagItem			= Wing.Instance.wingTagItems.GetTagItem(i);
					tagItem.SetIsSel(false);
				}
			}
			SetSel(false);
			ShowProp();
			ShowModel();
		}
		
		private  void ModelControl(Vector2 delta)
		{
			if (charactor!=null)
			{
				// A horizontal drag turns the preview around the vertical axis, and the x and z
				// rotation are reset to 0 on each call.
				float _y	= charactor.baseModel.transform.eulerAngles.y - delta.x;
				charactor.baseModel.transform.eulerAngles	= new Vector3(0,_y,0);
			}
		}
		
		void SetSel(bool needEffect = false)
		{
			s_wing_info.s_wing_info_data tmpData	= s_wing_info.GetDataById(curWingIndex);
			
			// Level widgets take two levels apiece: wing_level_c 5 gives lvCount 2 and an odd
			// level, so widgets 0 and 1 get icon 2, widget 2 gets icon 1, and with mMaxLv 10
			// widgets 3 and 4 get icon 0.
			bool doubleLv	= tmpData.wing_level_c%2==0;
			int lvCount		= tmpData.wing_level_c/2;
			
			int i			= 0;
			WingLvItem item	= null;
			for (; i<lvCount; ++i)
			{
				item		= Wing.Instance.GetLvItem(i);
				item.SetIcon(2);
			}
			if(!doubleLv)
			{
				item		= Wing.Instance.GetLvItem(i);
				item.SetIcon(1);
				++i;
			}
			
			// The sparkle goes on the last widget filled, full or half; at level 0 no widget is
			// filled, item stays null and no effect is made. The effect destroys itself after 1.6
			// seconds.
			if (needEffect)
			{
				if (null!=item)
				{
					GameObject effect = App.game.resMgr.Instantiate("fx_ui_xingxingdianliang") as GameObject;
					if ( null != effect )
					{
						effect.transform.parent			= item.transform;
						effect.transform.localPosition	= new Vector3(0,0,-50);
						effect.transform.localScale		= Vector3.one;
						effect.GetComponent<GUIModel>().spriteDraw	= item.allIcon;
						GameObject.Destroy(effect, 1.6f);
					}
				}
			}
			// i carries on from where the filled widgets stopped, so only the remaining widgets
			// are emptied.
			for (int k=mMaxLv/2; i<k; ++i)
			{
				item		= Wing.Instance.GetLvItem(i);
				item.SetIcon(0);
			}
			
			//光翼名字
			Wing.Instance.WingNameLab									= App.game.multiLangMgr.GetText(tmpData.name_id);
			WingTagItem wingItem = Wing.Instance.wingTagItems.GetTagItem((int)(tmpData.wing_id -1));
			wingItem.SetIsSel(true);
			//最左边
			if (tmpData.wing_id==1)
			{
				Wing.Instance.SetLeftArrowHide(true);
			}
			else
			{
				Wing.Instance.SetLeftArrowHide(false);
			}
			//最右边
			if (mWingTypeCount == tmpData.wing_id)
			{
				Wing.Instance.SetRightArrowHide(true);
			}
			else
			{
				Wing.Instance.SetRightArrowHide(false);
			}
		
			// Star pips come from all rows of this wing type: stars 1 to 4 give maxStep 3 pips,
			// and wing_star 2 lights the first one; a type with a single star shows none.
			List<s_wing_info.s_wing_info_data> sum		= s_wing_info.GetDataByQuery(new string[]{"wing_id"},new string[]{"=="},new string[]{tmpData.wing_id.ToString()});
			int starStep							= tmpData.wing_star-1;
			int maxStep								= sum[sum.Count-1].wing_star-1;
			Wing.Instance.wingPromoteItems.CreateItems(maxStep);
			WingPromoteItem pItem					= null;
			if(maxStep > 0)
			{
				for (int j=0; j<starStep; ++j)
				{
					pItem =	Wing.Instance.wingPromoteItems.GetPromoteItem(j);
					pItem.SetIsSel(true);
				}
				for (int k=starStep; k<maxStep; ++k)
				{
					pItem =	Wing.Instance.wingPromoteItems.GetPromoteItem(k);
					pItem.SetIsSel(false);
				}
			}
		}
		
		void ShowProp()
		{
			//是否解锁
			bool _isLock = false;
			// A row beyond the player's wingLv is shown as locked, and this also hides the
			// next-level values below.
			if ( curWingIndex > App.game.localUserData.wingLv)
			{
				_isLock = true;
			}
			Wing.Instance.SetLock(_isLock);
			//下一等级属性
			s_wing_info.s_wing_info_data curData	= s_wing_info.GetDataById(curWingIndex);
			s_wing_info.s_wing_info_data nextData	= s_wing_info.GetDataById(curWingIndex+1);
			// These are the rows at level mMaxLv and at level 0 of this type, indexed below by
			// wing_star-1, so each list is read as one row per star; their numbers give each
			// property's coefficient and starting value.
			List<s_wing_info.s_wing_info_data> maxLvWing		= s_wing_info.GetDataByQuery(new string[]{"wing_id","wing_level_c"}, new string[]{"==", "=="}, new string[]{curData.wing_id.ToString(), mMaxLv.ToString()});
			List<s_wing_info.s_wing_info_data> maxStarWing		= s_wing_info.GetDataByQuery(new string[]{"wing_id","wing_level_c"}, new string[]{"==", "=="}, new string[]{curData.wing_id.ToString(), "0"});
			// propertiesId and properties_num are parallel comma lists; the next row's numbers are
			// read only below max level, so numNext stays null at max level.
			string[] propId			= curData.propertiesId.Split(new char[] {','});
			string[] num			= curData.properties_num.Split(new char[] {','});
			string[] numNext		= null;
			if (curData.wing_level_c < mMaxLv)
			{
				numNext		= nextData.properties_num.Split(new char[] {','});
			}
			string[] coe			= maxLvWing[curData.wing_star-1].properties_num.Split(new char[] {','});
			string[] lowCoe			= maxStarWing[curData.wing_star-1].properties_num.Split(new char[] {','});
			int propCount			= propId.Length;
			Wing.Instance.wingPropItemsControl.CreateItems(propCount);
			WingPropItem item		= null;
			s_common_properties_info.s_common_properties_info_data pItem	= null;
			int propNum = 0;
			int coefficient = 0;
			bool oneProp = true;
			for (int i=0; i<propCount; ++i)
			{
				item					= Wing.Instance.wingPropItemsControl.GetItem(i);
				propNum					= int.Parse(propId[i]);
				coefficient				= int.Parse(coe[i]);
				pItem					= s_common_properties_info.GetDataById(propNum);
				item.PropName			= App.game.multiLangMgr.GetText(pItem.name);
				item.SetInitPropVal(int.Parse(lowCoe[i]), coefficient);
				item.SetPropVal(int.Parse(num[i]), coefficient);
				// Setting oneProp to false here also stops the check below from reading numNext
				// while it is null at max level.
				if (mMaxLv == curData.wing_level_c || _isLock)
				{
					item.SetNoShowNextPropVal();
					oneProp				= false;
				}
				else
				{
					item.SetNextPropVal(int.Parse(numNext[i]), coefficient);
				}
				// oneProp stays true only if next values are shown and none of the first four
				// properties changes at the next level; SetItemsPos uses it to choose the layout.
				if (i<4 && oneProp)
				{
					if (int.Parse(num[i]) != int.Parse(numNext[i]))
					{
						oneProp		= false;
					}
				}
			}
			//判断属性显示位置
			Wing.Instance.wingPropItemsControl.SetItemsPos(oneProp);

			bool levUpOpen	= true;
			bool needUpgrade	= true;
			s_wing_info.s_wing_info_data myWingdData	= s_wing_info.GetDataById(App.game.localUserData.wingLv);
			// A level-0 row of a wing type beyond the player's current type is not open yet: the
			// upgrade and cost panels are hidden, and the hint names the last max-level row of the
			// previous type, the wing to finish first.
			if ((curData.wing_level_c == 0) && (curData.wing_id>myWingdData.wing_id))
			{
				List<s_wing_info.s_wing_info_data> myWingList	= s_wing_info.GetDataByQuery(new string[]{"wing_id","wing_level_c"}, new string[]{"==", "=="}, new string[]{(curData.wing_id-1).ToString(), mMaxLv.ToString()});
				levUpOpen										= false;
				needUpgrade										= false;
				Wing.Instance.SetOpen(false);
				Wing.Instance.UnopenHint						= App.game.multiLangMgr.GetText("wing_unopen_hint", new string[]{App.game.multiLangMgr.GetText(myWingList[myWingList.Count-1].name_id)});
			}
			
			//解锁
			if (levUpOpen)
			{
				//进化或升级
				Wing.Instance.SetOpen(levUpOpen);
				// At max level, the top state shows for the final type's last max-level row or for
				// a type the player has already passed; otherwise the evolution button shows.
				// Below max level the upgrade button shows.
				if (mMaxLv == curData.wing_level_c)
				{
					//已满
					if ((mWingTypeCount == curData.wing_id && maxLvWing[maxLvWing.Count-1].id == curData.id) ||
						(curData.wing_id < myWingdData.wing_id))
					{
						Wing.Instance.SetTopEvolution(true);
						Wing.Instance.MaxLab	= App.game.multiLangMgr.GetText("wing_max_hint");
						needUpgrade				= false;
					}
					else
					{
						//显示进化
						Wing.Instance.SetTopEvolution(false);
						Wing.Instance.SetIsUpgrade(false);
					}
				}
				else
				{
					//显示升级
					Wing.Instance.SetTopEvolution(false);
					Wing.Instance.SetIsUpgrade(true);
				}
			}
			if (needUpgrade)
			{
				// Starts true and is cleared by any material in short supply.
				enoughEvolutionRes						= true;
				//进化或升级需求资源
				string[] meterial_type					= curData.meterial_type.Split(new char[] {','});
				string[] meterial_id					= curData.meterial_id.Split(new char[] {','});
				string[] num_res						= curData.num.Split(new char[] {','});
				// One slot fewer than entries, since the coin entry goes to its own label rather
				// than a slot.
				Wing.Instance.SetResCount((meterial_type.Length-1));
				string resIconName						= string.Empty;
				string resBg							= string.Empty;
				int quality								= 1;
				string resNum							= string.Empty;
				int ownNum								= 0;
				int needType							= 0;
				int needId								= 0;
				evolutionResesL.Clear();
				evolutionResType.Clear();
				int pkgResCount							= 0;
				for (int i=0; i<meterial_type.Length; ++i)
				{
					needId								= int.Parse(meterial_id[i]);
					needType							= int.Parse(meterial_type[i]);
					//游戏币先过滤
					if (needType == 17 && needId == 2)
					{
						// Per its comment, type 17 with id 2 is game coin: it is compared with
						// Coin, written to CostCoinlabel in red when short, and kept out of the
						// slot lists.
						if (App.game.localUserData.Coin >= int.Parse(num_res[i]))
						{
							Wing.Instance.CostCoinlabel		= num_res[i];
						}
						else
						{
							enoughEvolutionRes				= false;
							Wing.Instance.CostCoinlabel		= CommonTools.multiLanguageColor_red + num_res[i] + CommonTools.multiLanguageColor_end;
						}
						continue;
					}
					// The slot lists grow in step with pkgResCount, so Wing_Res can map a clicked
					// slot back to its item.
					evolutionResesL.Add(needId);
					evolutionResType.Add(needType);
					quality								= 1;
					resIconName							= CommonTools.GetPackageResIconName(needType, needId);
					// Only type 5 looks up item quality; other types keep quality 1 for the frame
					// background.
					if (needType == 5)
					{
						quality							= s_item_info.GetDataById(needId).quality;
					}
					ownNum								= CommonTools.GetResNumByType(needType, needId);
					// Shown as owned/needed; owning 3 of 5 gives 3/5 wrapped in the red colour
					// tags.
					if (ownNum >= int.Parse(num_res[i]))
					{
						resNum							= ownNum.ToString() + "/" + num_res[i];
					}
					else
					{
						enoughEvolutionRes				= false;
						resNum							= CommonTools.multiLanguageColor_red + ownNum.ToString() + "/" + num_res[i] + CommonTools.multiLanguageColor_end;
					}
					Wing.Instance.SetResInfo(pkgResCount, resIconName, CommonTools.GetItemQualityBg(quality), resNum);
					pkgResCount++;
				}
			}
		}
		
		public void ShowModel()
		{
			// The preview is rebuilt from scratch on each call, so the old avatar is destroyed
			// first.
			if (charactor!=null)
			{
				charactor.DestroyModel();
				charactor = null;
			}
			
			Model _tmpModel		= null;
			//取单件装备的megid
			string _head		= s_item_info.GetDataById(App.game.localUserData.head).mesh;
			string _chest		= s_item_info.GetDataById(App.game.localUserData.chest).mesh;
			string _ring		= s_item_info.GetDataById(App.game.localUserData.ring).mesh;
			string _shoes		= s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
			string _weapon		= s_item_info.GetDataById(App.game.localUserData.weapon).mesh;
			int fashionWeapon	= App.game.localUserData.fashionWeapon;
			int fashionChest	= App.game.localUserData.fashionChest;
			// A fashion id of -1 means none; otherwise the fashion mesh replaces the equipped
			// weapon or chest.
			if (fashionWeapon!=-1)
			{
				_weapon		= s_item_info.GetDataById(fashionWeapon).mesh;
			}
			if (fashionChest!=-1)
			{
				_chest		= s_item_info.GetDataById(fashionChest).mesh;
			}
			
			// With a fashion chest, the fashion avatar builder takes only chest and weapon;
			// without one, each career gets the normal avatar built from five equipment meshes.
			if (fashionChest!=-1)
			{
				//气功
				if (App.game.localUserData.Career == (int)profile.JobType.AIRELE)
				{
					_tmpModel	= ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", _chest, _weapon, 2);
				}
				//狂战
				else if (App.game.localUserData.Career == (int)profile.JobType.BLADE)
				{
					_tmpModel	= ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", _chest, _weapon, 1);
				}
				//奶牛
				else if (App.game.localUserData.Career == (int)profile.JobType.COW)
				{
					_tmpModel	= ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", _chest, _weapon, 3);
				}
				//法师
				else if (App.game.localUserData.Career == (int)profile.JobType.GRAND)
				{
					_tmpModel	= ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", _chest, _weapon, 1);
				}
			}
			else if (App.game.localUserData.Career == (int)profile.JobType.AIRELE)
			{
				//_head, _weapon只用来取特效,这边不需要传特殊的特效值
				_tmpModel	= ModelFact.CreateAvatarModel("ch_pc_hou_base", _head, _chest, _ring, _shoes, _weapon, 2);
			}
			else if (App.game.localUserData.Career == (int)profile.JobType.BLADE)
			{
				_tmpModel	= ModelFact.CreateAvatarModel("ch_pc_hu_base", _head, _chest, _ring, _shoes, _weapon, 1);
			}
			else if (App.game.localUserData.Career==(int)profile.JobType.GRAND)
			{
				_tmpModel	= ModelFact.CreateAvatarModel("ch_pc_tu_base", _head, _chest, _ring, _shoes, _weapon, 1);
			}
			else if (App.game.localUserData.Career == (int)profile.JobType.COW)
			{
				_tmpModel	= ModelFact.CreateAvatarModel("ch_pc_niu_base", _head, _chest, _ring, _shoes, _weapon, 3);
			}
			charactor		= _tmpModel;
			
			// The wing shown is the browsed row, not the player's own, so locked wings can be
			// previewed.
			s_wing_info.s_wing_info_data sData	= s_wing_info.GetDataById(curWingIndex);
			if (sData!=null)
			{
				ModelFact.CreateWing(sData.model_id, _tmpModel,0);
			}
			
			// The preview shader goes on the first skinned mesh found and on every mesh renderer.
			SkinnedMeshRenderer render	= charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
			if (null!=render)
			{
				render.material.shader				= Shader.Find ("Seed/chooseCharacter");
			}
			MeshRenderer[] renders		= charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
			for (int i=0; i<renders.Length; ++i)
			{
				renders[i].material.shader				= Shader.Find ("Seed/chooseCharacter");
			}
			
			charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
			// Equipment effects are added only where no fashion piece replaces the item: the
			// weapon effect without a fashion weapon, and role effects without a fashion chest.
			if (App.game.localUserData.fashionWeapon == -1)
			{
				ModelFact.CreateWeaponEffect(App.game.localUserData.weapon, _tmpModel, true);
			}
			if (fashionChest == -1)
			{
				ModelFact.CreateRoleEffect(App.game.localUserData.necklace, 
				                           App.game.localUserData.head, 
				                           App.game.localUserData.weapon, 
				                           App.game.localUserData.chest, 
				                           App.game.localUserData.ring, 
				                           App.game.localUserData.shoes, 
				                           App.game.localUserData.Career, 
				                           _tmpModel,
				                           true, false);
			}
			GUIModel model	= Wing.Instance.Model.GetComponent<GUIModel>();
			if (null!=model)
			{
				model.UpCount = 0;
			}
			// The avatar and all its children, inactive ones included, move to the GUI layer, as
			// does the effect model below. The avatar is then parented under the view's model
			// anchor at a fixed offset, scale 110 and 170 degrees of yaw, the pose ModelControl
			// rotates from.
			int _layer				= LayerMask.NameToLayer("GUI");
			charactor.baseModel.layer	= _layer;
			Transform[] modelChildren	= charactor.baseModel.GetComponentsInChildren<Transform>(true);
			foreach (Transform child in modelChildren)
			{
				child.gameObject.layer	= _layer;
			}
			charactor.baseModel.transform.parent				=	Wing.Instance.Model;
			charactor.baseModel.transform.localPosition			=	new Vector3(0, -100, 380);
			charactor.baseModel.transform.localScale			=	new Vector3(110, 110, 110);
			charactor.baseModel.transform.eulerAngles			=	new Vector3(0, 170, 0);
			
			Wing.Instance.effectModel.UpCount = 0;
			Wing.Instance.effectModel.gameObject.layer	= _layer;
			Transform[] effectChildren	= Wing.Instance.effectModel.gameObject.GetComponentsInChildren<Transform>(true);
			foreach (Transform child in effectChildren)
			{
				child.gameObject.layer	= _layer;
			}
		}
		
		public void ResponseWingUpgrade()
		{
			// Advances wingLv by exactly one row and jumps the view back to it, redrawing with the
			// sparkle effect.
			App.game.guiMgr.PlayMenuSound("EquipStrengthSuccess");
			s_wing_info.s_wing_info_data oldWingData		= s_wing_info.GetDataById(App.game.localUserData.wingLv);
			App.game.localUserData.wingLv++;
			curWingIndex										= App.game.localUserData.wingLv;
			SetSel(true);
			ShowProp();
			s_wing_info.s_wing_info_data newWingData		= s_wing_info.GetDataById(App.game.localUserData.wingLv);
			//进化成功，创建新翅膀
			if (null!=newWingData && oldWingData.wing_id<newWingData.wing_id)
			{
				PlayerObject p			= ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
				ModelFact.CreateWing(newWingData.model_id, p.model, 0);
				WingTagItem wingItem = Wing.Instance.wingTagItems.GetTagItem((int)(newWingData.wing_id-2));
				wingItem.SetIsSel(false);
				WingEffectFrame.Register();
				App.game.guiMgr.ShowFrame("WingEffect", false);
				WingEffectFrame.Instance.Init(App.game.localUserData.wingLv);
				charactor.DestroyModel();
				charactor									= null;
			}
		}
	}
}
