/*
 * Keeps the weapon grade state of the player's role and of the pet, plus lists of per-stat bonus
 * entries built from rows of the s_expression_info table, in one shared instance that is created
 * lazily. UpdataProp queries that table by requireCareer and stepNum. It folds every row up to the
 * current grade into one WeaponPropInfo per stat type in the role or pet list, records stat types
 * that first appear at the next grade in the next-grade lists, and ends by calling Sort. Because
 * UpdataProp adds to entries it finds rather than rebuilding them, the Clear methods must run
 * before it whenever fresh totals are wanted. UpdateCurProp advances every entry of the list
 * chosen by weapon_Type by one step, and Sort orders both current lists by num, largest first.
 */
using System.Collections;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// Every method works on the fields of the instance it is called on; the shared instance is
    /// reached through Instance, and all state is held in public fields that callers may also
    /// change directly.
    /// </summary>
    public class WeaponMgr
    {
		public int type = 1;
		/// <summary>
		/// Chooses the list UpdateCurProp advances: the value 1 selects rolepropList, and any other
		/// value selects petpropList.
		/// </summary>
		public int weapon_Type = 1;
		public int Value = 0;
		public int SoulValue = 0;
		public int CoinValue = 0;
		public int reward_type = 0;
		public int single_level = 0;
		public bool single_reward = false;
		public int team_level = 0;
		public bool team_reward = false;
		public int diamond_times = 0;
		public int hascount = 0;

		/// <summary>
		/// Grade state of the role. UpdataProp reads grade and num, writes total, name and icon,
		/// and may lower grade by one when the table has no row at the current grade.
		/// </summary>
		public WeaponInfo weapon_role = new WeaponInfo();
		/// <summary>
		/// Grade state of the pet, handled like weapon_role but filled from rows queried with a
		/// fixed requireCareer value instead of the player's career.
		/// </summary>
		public WeaponInfo weapon_pet = new WeaponInfo();

		/// <summary>
		/// Stat types that appear in next-grade rows but have no entry yet in the matching current
		/// list. These entries carry only type and name, and the AddNext methods keep each type at
		/// most once.
		/// </summary>
		public ArrayList nextrolepropList = new ArrayList();
		public ArrayList nextpetpropList = new ArrayList();
		
		/// <summary>
		/// Current accumulated bonus entries. When they are filled only through UpdataProp there is
		/// one entry per stat type. Every read casts the element to WeaponPropInfo, so storing any
		/// other type in these lists would throw at the cast.
		/// </summary>
		public ArrayList rolepropList = new ArrayList();
		public ArrayList petpropList = new ArrayList();
		
		/// <summary>
		/// Backing field for Instance. It stays null until the first access and then holds the one
		/// object that Instance hands out.
		/// </summary>
		private static WeaponMgr instance = null;
		public static WeaponMgr Instance
		{
			get
			{
				// The first access creates the object; later accesses return the same object, so
				// all callers share its fields and lists.
				if ( instance==null )
				{
					instance = new WeaponMgr();
				}
				
				return instance;
			}
		}
		
		//---------------------
		public void AddPetProp(WeaponPropInfo info)
		{
			// Appends without looking for an entry of the same type. UpdataProp calls it only
			// after FindPetProp returned null, which is what keeps one entry per type.
			petpropList.Add( info );
		}
		
		/// <summary>
		/// Scans the pet list in order and returns the first entry whose type matches, or null when
		/// the list is empty or holds no such type. The result is the element itself, so changing
		/// its fields changes the list's contents.
		/// </summary>
		public WeaponPropInfo FindPetProp(int type)
		{
			for(int i=0;i<petpropList.Count; i++)
			{
				WeaponPropInfo pro = (WeaponPropInfo)petpropList[i];
				if ( pro.type==type )
				{
					return  pro;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Empties the pet list. Without this before UpdataProp, entries found from an earlier run
		/// keep their old sums and the new rows are added on top of them.
		/// </summary>
		public void ClearPetProp()
		{
			petpropList.Clear();
		}
		//---------------------
		//---------------------
		public void AddRoleProp(WeaponPropInfo info)
		{
			// Appends without a duplicate check, like AddPetProp. UpdataProp guards each call with
			// FindRoleProp so that a type is added only once.
			rolepropList.Add( info );
		}
		
		/// <summary>
		/// Same first-match linear lookup as FindPetProp, run over rolepropList; it returns null
		/// when nothing matches.
		/// </summary>
		public WeaponPropInfo FindRoleProp(int type)
		{
			for(int i=0;i<rolepropList.Count; i++)
			{
				WeaponPropInfo pro = (WeaponPropInfo)rolepropList[i];
				if ( pro.type==type )
				{
					return  pro;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Empties the role list, which resets the role sums before the next UpdataProp.
		/// </summary>
		public void ClearRoleProp()
		{
			rolepropList.Clear();
		}
		//---------------------
		
		//---------------------
		public void AddNextRoleProp(WeaponPropInfo info)
		{
			// Adds only when no entry with info.type is present, so the first entry for a type is
			// kept and later ones are silently dropped.
			WeaponPropInfo pro = FindNextRoleProp(info.type);
			if (pro == null)
			{
				nextrolepropList.Add( info );
			}
		}
		
		/// <summary>
		/// First-match linear lookup over nextrolepropList; AddNextRoleProp uses it to reject
		/// repeated types.
		/// </summary>
		public WeaponPropInfo FindNextRoleProp(int type)
		{
			for(int i=0;i<nextrolepropList.Count; i++)
			{
				WeaponPropInfo pro = (WeaponPropInfo)nextrolepropList[i];
				if ( pro.type==type )
				{
					return  pro;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Empties the next-grade role list. UpdataProp only adds to this list, so stale types
		/// remain until this is called.
		/// </summary>
		public void ClearNextRoleProp()
		{
			nextrolepropList.Clear();
		}
		//---------------------
		//---------------------
		public void AddNextPetProp(WeaponPropInfo info)
		{
			// Applies the same first-one-wins rule as AddNextRoleProp, here for the next-grade pet
			// list.
			WeaponPropInfo pro = FindNextPetProp(info.type);
			if (pro == null)
			{
				nextpetpropList.Add( info );
			}
		}
		
		/// <summary>
		/// First-match linear lookup over nextpetpropList, returning null when no entry matches.
		/// </summary>
		public WeaponPropInfo FindNextPetProp(int type)
		{
			for(int i=0; i<nextpetpropList.Count; i++)
			{
				WeaponPropInfo pro = (WeaponPropInfo)nextpetpropList[i];
				if ( pro.type==type )
				{
					return  pro;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Empties the next-grade pet list; UpdataProp never removes entries from it.
		/// </summary>
		public void ClearNextPetProp()
		{
			nextpetpropList.Clear();
		}
		//---------------------
		
		//---------------------
		public void UpdataProp()
		{
			// Three queries follow for the role, each matching requireCareer to the player's
			// career. datalist takes rows with stepNum up to the current grade, currentlist takes
			// rows at exactly that grade, and nextdatalist takes rows at the grade after it. Field
			// names, operators and values are passed as parallel string arrays, so the grade is
			// turned into text. info is reused later for the pet rows.
			s_expression_info.s_expression_info_data info = null;
			//主角当前增加属性
			System.Collections.Generic.List<s_expression_info.s_expression_info_data> datalist = s_expression_info.GetDataByQuery(new string[]{ "requireCareer", "stepNum" }, new string[]{ "==", "<=" }, new string[]{ App.game.localUserData.Career.ToString(), Instance.weapon_role.grade.ToString() });
			//主角当前阶级属性
			System.Collections.Generic.List<s_expression_info.s_expression_info_data> currentlist = s_expression_info.GetDataByQuery(new string[]{ "requireCareer", "stepNum" }, new string[]{ "==", "==" }, new string[]{ App.game.localUserData.Career.ToString(), Instance.weapon_role.grade.ToString() });
			//主角下一阶级属性
			System.Collections.Generic.List<s_expression_info.s_expression_info_data> nextdatalist = s_expression_info.GetDataByQuery(new string[]{ "requireCareer", "stepNum" }, new string[]{ "==", "==" }, new string[]{ App.game.localUserData.Career.ToString(), (Instance.weapon_role.grade+1).ToString() });
			
			// When no row matches the current grade but lower-grade rows exist, the grade steps
			// back by one and num takes the number of the last row in datalist. For example, grade
			// 6 with rows only up to stepNum 5 becomes grade 5. The three lists were queried with
			// the old grade and are not queried again.
			if (currentlist.Count==0 && datalist.Count > 0 )
			{
				Instance.weapon_role.grade--;
				instance.weapon_role.num = datalist[datalist.Count-1].number;
			}
			
			// total, the display name and the icon come from the last row returned. With no rows
			// at all, these three fields keep whatever values they held before.
			if ( datalist.Count>0 )
			{
				// The last row also plays a special role in the loop below: it is treated as the
				// grade in progress, and the rows before it as completed grades.
				info = datalist[datalist.Count-1];
				weapon_role.total = info.number;
				weapon_role.name = App.game.multiLangMgr.GetText( info.name );
				weapon_role.icon = info.image;
			}
			
			// Each row is folded into one entry per stat type whose value in that row is above
			// zero; a zero or negative stat adds nothing for that type. Rows before the last count
			// in full. The last row counts in full only toward total; its num and value use the
			// progress held in weapon_role.num.
			for(int i=0; i<datalist.Count; i++)
			{
				s_expression_info.s_expression_info_data minfo = datalist[i];
				
				// Completed rows: num and total both grow by the row's number, and value grows by
				// number times the stat.
				if ( i<datalist.Count-1 )
				{
					WeaponPropInfo wpinfo = null;
					// Type codes used here and in every block below are damage 1, magicPower 2,
					// armor 3, magicDefence 4, hp 5, manaRegen 6, hit 7, dodge 8, criticalStrike
					// 9, resilience 10 and fighting 11. Each code has its own text id for the
					// entry's name.
					if ( minfo.damage>0 )
					{
						wpinfo = FindRoleProp(1);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 1;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							// Example: a first row with number 10 and damage 3 creates an entry
							// with num 10, total 10, value 30 and addvalue 3.
							wpinfo.value = wpinfo.num*minfo.damage;
							wpinfo.addvalue = minfo.damage;
							wpinfo.name = App.game.multiLangMgr.GetText( 10023 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							// An existing entry keeps summing. addvalue is overwritten, so after
							// the loop it holds the stat from the last row in which that stat was
							// above zero.
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.damage;
							wpinfo.value += minfo.number * minfo.damage;
						}
					}
					
					if ( minfo.magicPower>0 )
					{
						wpinfo = FindRoleProp(2);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 2;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.magicPower;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.name = App.game.multiLangMgr.GetText( 10025 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.value += minfo.number * minfo.magicPower;
						}
					}
					
					if ( minfo.armor>0 )
					{
						wpinfo = FindRoleProp(3);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 3;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.armor;
							wpinfo.addvalue = minfo.armor;
							wpinfo.name = App.game.multiLangMgr.GetText( 10024 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.armor;
							wpinfo.value += minfo.number * minfo.armor;
						}
					}
					
					if ( minfo.magicDefence>0 )
					{
						wpinfo = FindRoleProp(4);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 4;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.magicDefence;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.name = App.game.multiLangMgr.GetText( 10026 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.value += minfo.number * minfo.magicDefence;
						}
					}
					
					if ( minfo.hp>0 )
					{
						wpinfo = FindRoleProp(5);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 5;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.hp;
							wpinfo.addvalue = minfo.hp;
							wpinfo.name = App.game.multiLangMgr.GetText( 10021 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hp;
							wpinfo.value += minfo.number * minfo.hp;
						}
					}
					
					if ( minfo.manaRegen>0 )
					{
						wpinfo = FindRoleProp(6);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 6;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.manaRegen;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.name = App.game.multiLangMgr.GetText( 10034 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.value += minfo.number * minfo.manaRegen;
						}
					}
					
					if ( minfo.hit>0 )
					{
						wpinfo = FindRoleProp(7);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 7;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.hit;
							wpinfo.addvalue = minfo.hit;
							wpinfo.name = App.game.multiLangMgr.GetText( 10029 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hit;
							wpinfo.value += minfo.number * minfo.hit;
						}
					}
					
					if ( minfo.dodge>0 )
					{
						wpinfo = FindRoleProp(8);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 8;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.dodge;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.name = App.game.multiLangMgr.GetText( 10030 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.value += minfo.number * minfo.dodge;
						}
					}
					
					if ( minfo.criticalStrike>0 )
					{
						wpinfo = FindRoleProp(9);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 9;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.criticalStrike;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.name = App.game.multiLangMgr.GetText( 10031 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.value += minfo.number * minfo.criticalStrike;
						}
					}
					
					if ( minfo.resilience>0 )
					{
						wpinfo = FindRoleProp(10);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 10;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.resilience;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.name = App.game.multiLangMgr.GetText( 10032 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.value += minfo.number * minfo.resilience;
						}
					}
					
					// fighting is the only type whose name is looked up by a text key instead of a
					// numeric id, here and in the other blocks.
					if ( minfo.fighting>0 )
					{
						wpinfo = FindRoleProp(11);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 11;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.fighting;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.name = App.game.multiLangMgr.GetText( "combat" );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.value += minfo.number * minfo.fighting;
						}
					}
					
				}
				else
				{
					// Last row, the grade in progress: total still grows by the whole row number,
					// while num and value grow only by weapon_role.num.
					WeaponPropInfo wpinfo = null;
					if ( minfo.damage>0 )
					{
						wpinfo = FindRoleProp(1);
						if ( wpinfo==null )
						{
							// When no earlier row had this stat, the entry starts from the
							// progress alone, with num equal to weapon_role.num and total equal to
							// the full row number.
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 1;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.damage;
							wpinfo.addvalue = minfo.damage;
							wpinfo.name = App.game.multiLangMgr.GetText( 10023 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							// Example continuing from the first row: a last row with number 10 and
							// damage 5, and weapon_role.num 4, gives num 14, total 20, value 30 +
							// 4 × 5 = 50, and addvalue 5.
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.damage;
							wpinfo.value += weapon_role.num * minfo.damage;
						}
					}
					
					if ( minfo.magicPower>0 )
					{
						wpinfo = FindRoleProp(2);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 2;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.magicPower;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.name = App.game.multiLangMgr.GetText( 10025 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.value += weapon_role.num * minfo.magicPower;
						}
					}
					
					if ( minfo.armor>0 )
					{
						wpinfo = FindRoleProp(3);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 3;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.armor;
							wpinfo.addvalue = minfo.armor;
							wpinfo.name = App.game.multiLangMgr.GetText( 10024 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.armor;
							wpinfo.value += weapon_role.num * minfo.armor;
						}
					}
					
					if ( minfo.magicDefence>0 )
					{
						wpinfo = FindRoleProp(4);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 4;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.magicDefence;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.name = App.game.multiLangMgr.GetText( 10026 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.value += weapon_role.num * minfo.magicDefence;
						}
					}
					
					if ( minfo.hp>0 )
					{
						wpinfo = FindRoleProp(5);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 5;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.hp;
							wpinfo.addvalue = minfo.hp;
							wpinfo.name = App.game.multiLangMgr.GetText( 10021 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hp;
							wpinfo.value += weapon_role.num * minfo.hp;
						}
					}
					
					if ( minfo.manaRegen>0 )
					{
						wpinfo = FindRoleProp(6);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 6;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.manaRegen;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.name = App.game.multiLangMgr.GetText( 10034 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.value += weapon_role.num * minfo.manaRegen;
						}
					}
					
					if ( minfo.hit>0 )
					{
						wpinfo = FindRoleProp(7);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 7;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.hit;
							wpinfo.addvalue = minfo.hit;
							wpinfo.name = App.game.multiLangMgr.GetText( 10029 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hit;
							wpinfo.value += weapon_role.num * minfo.hit;
						}
					}
					
					if ( minfo.dodge>0 )
					{
						wpinfo = FindRoleProp(8);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 8;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.dodge;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.name = App.game.multiLangMgr.GetText( 10030 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.value += weapon_role.num * minfo.dodge;
						}
					}
					
					if ( minfo.criticalStrike>0 )
					{
						wpinfo = FindRoleProp(9);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 9;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.criticalStrike;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.name = App.game.multiLangMgr.GetText( 10031 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.value += weapon_role.num * minfo.criticalStrike;
						}
					}
					
					if ( minfo.resilience>0 )
					{
						wpinfo = FindRoleProp(10);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 10;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.resilience;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.name = App.game.multiLangMgr.GetText( 10032 );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.value += weapon_role.num * minfo.resilience;
						}
					}
					
					if ( minfo.fighting>0 )
					{
						wpinfo = FindRoleProp(11);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 11;
							wpinfo.num = weapon_role.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_role.num*minfo.fighting;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.name = App.game.multiLangMgr.GetText( "combat" );
							
							AddRoleProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_role.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.value += weapon_role.num * minfo.fighting;
						}
					}
				}
			}
			
			//主角下一级共有属性
			for(int i=0; i<nextdatalist.Count; i++)
			{
				// For each next-grade row, every stat above zero whose type has no entry in
				// rolepropList goes into nextrolepropList with only type and name set. This marks
				// stats that the next grade introduces.
				s_expression_info.s_expression_info_data minfo = nextdatalist[i];
				
				WeaponPropInfo wpinfo = null;
				if ( minfo.damage>0 )
				{
					// The check is made against the current role list, not the next list. A type
					// repeated across next-grade rows is dropped inside AddNextRoleProp instead.
					wpinfo = FindRoleProp(1);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 1;
						wpinfo.name = App.game.multiLangMgr.GetText( 10023 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.magicPower>0 )
				{
					wpinfo = FindRoleProp(2);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 2;
						wpinfo.name = App.game.multiLangMgr.GetText( 10025 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.armor>0 )
				{
					wpinfo = FindRoleProp(3);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 3;
						wpinfo.name = App.game.multiLangMgr.GetText( 10024 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.magicDefence>0 )
				{
					wpinfo = FindRoleProp(4);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 4;
						wpinfo.name = App.game.multiLangMgr.GetText( 10026 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.hp>0 )
				{
					wpinfo = FindRoleProp(5);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 5;
						wpinfo.name = App.game.multiLangMgr.GetText( 10021 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.manaRegen>0 )
				{
					wpinfo = FindRoleProp(6);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 6;
						wpinfo.name = App.game.multiLangMgr.GetText( 10034 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.hit>0 )
				{
					wpinfo = FindRoleProp(7);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 7;
						wpinfo.name = App.game.multiLangMgr.GetText( 10029 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.dodge>0 )
				{
					wpinfo = FindRoleProp(8);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 8;
						wpinfo.name = App.game.multiLangMgr.GetText( 10030 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				if ( minfo.criticalStrike>0 )
				{
					wpinfo = FindRoleProp(9);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 9;
						wpinfo.name = App.game.multiLangMgr.GetText( 10031 );
						
						AddNextRoleProp( wpinfo );
					}
				}
				
				// The checks in this loop cover types 1 to 10; a fighting value in a next-grade
				// row adds nothing here.
				if ( minfo.resilience>0 )
				{
					wpinfo = FindRoleProp(10);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 10;
						wpinfo.name = App.game.multiLangMgr.GetText( 10032 );
						
						AddNextRoleProp( wpinfo );
					}
				}
			}
			
			//-------------------
			
			info = null;
			//宠物当前增加属性
			List<s_expression_info.s_expression_info_data> petdatalist = s_expression_info.GetDataByQuery(new string[]{ "requireCareer", "stepNum" }, new string[]{ "==", "<=" }, new string[]{ "5", Instance.weapon_pet.grade.ToString() });
			//宠物当前阶级属性
			List<s_expression_info.s_expression_info_data> petcurrentlist = s_expression_info.GetDataByQuery(new string[]{ "requireCareer", "stepNum" }, new string[]{ "==", "==" }, new string[]{ "5", Instance.weapon_pet.grade.ToString() });
			//宠物下一阶级属性
			List<s_expression_info.s_expression_info_data> petnextdatalist = s_expression_info.GetDataByQuery(new string[]{ "requireCareer", "stepNum" }, new string[]{ "==", "==" }, new string[]{ "5", (Instance.weapon_pet.grade+1).ToString() });
			
			// Applies the same step-back rule as for the role: with no pet row at the current
			// grade but lower rows present, weapon_pet.grade drops by one and num takes the last
			// row's number.
			if (petcurrentlist.Count==0 && petdatalist.Count > 0 )
			{
				Instance.weapon_pet.grade--;
				instance.weapon_pet.num = petdatalist[petdatalist.Count-1].number;
			}
			
			// Pet total, name and icon come from the last pet row; with no rows they keep their
			// earlier values.
			if ( petdatalist.Count>0 )
			{
				info = petdatalist[petdatalist.Count-1];
				weapon_pet.total = info.number;
				weapon_pet.name = App.game.multiLangMgr.GetText( info.name );
				weapon_pet.icon = info.image;
			}
			
			// Folds pet rows into petpropList by the same per-row rules and type codes as the role
			// loop. Rows before the last count in full, and the last row adds weapon_pet.num to
			// num and value.
			for(int i=0; i<petdatalist.Count; i++)
			{
				s_expression_info.s_expression_info_data minfo = petdatalist[i];
				
				// Completed pet grades add their full row number to both num and total.
				if ( i<petdatalist.Count-1 )
				{
					WeaponPropInfo wpinfo = null;
					if ( minfo.damage>0 )
					{
						wpinfo = FindPetProp(1);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 1;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.damage;
							wpinfo.addvalue = minfo.damage;
							wpinfo.name = App.game.multiLangMgr.GetText( 10023 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.damage;
							wpinfo.value += minfo.number * minfo.damage;
						}
					}
					
					if ( minfo.magicPower>0 )
					{
						wpinfo = FindPetProp(2);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 2;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.magicPower;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.name = App.game.multiLangMgr.GetText( 10025 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.value += minfo.number * minfo.magicPower;
						}
					}
					
					if ( minfo.armor>0 )
					{
						wpinfo = FindPetProp(3);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 3;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.armor;
							wpinfo.addvalue = minfo.armor;
							wpinfo.name = App.game.multiLangMgr.GetText( 10024 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.armor;
							wpinfo.value += minfo.number * minfo.armor;
						}
					}
					
					if ( minfo.magicDefence>0 )
					{
						wpinfo = FindPetProp(4);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 4;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.magicDefence;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.name = App.game.multiLangMgr.GetText( 10026 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.value += minfo.number * minfo.magicDefence;
						}
					}
					
					if ( minfo.hp>0 )
					{
						wpinfo = FindPetProp(5);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 5;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.hp;
							wpinfo.addvalue = minfo.hp;
							wpinfo.name = App.game.multiLangMgr.GetText( 10021 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hp;
							wpinfo.value += minfo.number * minfo.hp;
						}
					}
					
					if ( minfo.manaRegen>0 )
					{
						wpinfo = FindPetProp(6);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 6;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.manaRegen;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.name = App.game.multiLangMgr.GetText( 10034 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.value += minfo.number * minfo.manaRegen;
						}
					}
					
					if ( minfo.hit>0 )
					{
						wpinfo = FindPetProp(7);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 7;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.hit;
							wpinfo.addvalue = minfo.hit;
							wpinfo.name = App.game.multiLangMgr.GetText( 10029 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hit;
							wpinfo.value += minfo.number * minfo.hit;
						}
					}
					
					if ( minfo.dodge>0 )
					{
						wpinfo = FindPetProp(8);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 8;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.dodge;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.name = App.game.multiLangMgr.GetText( 10030 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.value += minfo.number * minfo.dodge;
						}
					}
					
					if ( minfo.criticalStrike>0 )
					{
						wpinfo = FindPetProp(9);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 9;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.criticalStrike;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.name = App.game.multiLangMgr.GetText( 10031 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.value += minfo.number * minfo.criticalStrike;
						}
					}
					
					if ( minfo.resilience>0 )
					{
						wpinfo = FindPetProp(10);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 10;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.resilience;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.name = App.game.multiLangMgr.GetText( 10032 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.value += minfo.number * minfo.resilience;
						}
					}
					
					if ( minfo.fighting>0 )
					{
						wpinfo = FindPetProp(11);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 11;
							wpinfo.num = minfo.number;
							wpinfo.total = minfo.number;
							wpinfo.value = wpinfo.num*minfo.fighting;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.name = App.game.multiLangMgr.GetText( "combat" );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += minfo.number;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.value += minfo.number * minfo.fighting;
						}
					}
					
				}
				else
				{
					// Pet grade in progress: total grows by the whole row number, while num and
					// value use weapon_pet.num. For example, progress 3 with hp 20 adds 3 to num
					// and 60 to value.
					WeaponPropInfo wpinfo = null;
					if ( minfo.damage>0 )
					{
						wpinfo = FindPetProp(1);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 1;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.damage;
							wpinfo.addvalue = minfo.damage;
							wpinfo.name = App.game.multiLangMgr.GetText( 10023 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.damage;
							wpinfo.value += weapon_pet.num * minfo.damage;
						}
					}
					
					if ( minfo.magicPower>0 )
					{
						wpinfo = FindPetProp(2);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 2;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.magicPower;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.name = App.game.multiLangMgr.GetText( 10025 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicPower;
							wpinfo.value += weapon_pet.num * minfo.magicPower;
						}
					}
					
					if ( minfo.armor>0 )
					{
						wpinfo = FindPetProp(3);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 3;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.armor;
							wpinfo.addvalue = minfo.armor;
							wpinfo.name = App.game.multiLangMgr.GetText( 10024 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.armor;
							wpinfo.value += weapon_pet.num * minfo.armor;
						}
					}
					
					if ( minfo.magicDefence>0 )
					{
						wpinfo = FindPetProp(4);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 4;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.magicDefence;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.name = App.game.multiLangMgr.GetText( 10026 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.magicDefence;
							wpinfo.value += weapon_pet.num * minfo.magicDefence;
						}
					}
					
					if ( minfo.hp>0 )
					{
						wpinfo = FindPetProp(5);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 5;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.hp;
							wpinfo.addvalue = minfo.hp;
							wpinfo.name = App.game.multiLangMgr.GetText( 10021 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hp;
							wpinfo.value += weapon_pet.num * minfo.hp;
						}
					}
					
					if ( minfo.manaRegen>0 )
					{
						wpinfo = FindPetProp(6);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 6;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.manaRegen;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.name = App.game.multiLangMgr.GetText( 10034 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.manaRegen;
							wpinfo.value += weapon_pet.num * minfo.manaRegen;
						}
					}
					
					if ( minfo.hit>0 )
					{
						wpinfo = FindPetProp(7);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 7;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.hit;
							wpinfo.addvalue = minfo.hit;
							wpinfo.name = App.game.multiLangMgr.GetText( 10029 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.hit;
							wpinfo.value += weapon_pet.num * minfo.hit;
						}
					}
					
					if ( minfo.dodge>0 )
					{
						wpinfo = FindPetProp(8);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 8;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.dodge;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.name = App.game.multiLangMgr.GetText( 10030 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.dodge;
							wpinfo.value += weapon_pet.num * minfo.dodge;
						}
					}
					
					if ( minfo.criticalStrike>0 )
					{
						wpinfo = FindPetProp(9);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 9;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.criticalStrike;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.name = App.game.multiLangMgr.GetText( 10031 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.criticalStrike;
							wpinfo.value += weapon_pet.num * minfo.criticalStrike;
						}
					}
					
					if ( minfo.resilience>0 )
					{
						wpinfo = FindPetProp(10);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 10;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.resilience;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.name = App.game.multiLangMgr.GetText( 10032 );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.resilience;
							wpinfo.value += weapon_pet.num * minfo.resilience;
						}
					}
					
					if ( minfo.fighting>0 )
					{
						wpinfo = FindPetProp(11);
						if ( wpinfo==null )
						{
							wpinfo = new WeaponPropInfo();
							wpinfo.type = 11;
							wpinfo.num = weapon_pet.num;
							wpinfo.total = minfo.number;
							wpinfo.value = weapon_pet.num*minfo.fighting;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.name = App.game.multiLangMgr.GetText( "combat" );
							
							AddPetProp( wpinfo );
						}
						else
						{
							wpinfo.num += weapon_pet.num;
							wpinfo.total += minfo.number;
							wpinfo.addvalue = minfo.fighting;
							wpinfo.value += weapon_pet.num * minfo.fighting;
						}
					}
				}
			}
			
			//宠物下一级共有属性
			for(int i=0; i<petnextdatalist.Count; i++)
			{
				// Next-grade pet rows add name-only entries to nextpetpropList for stat types that
				// petpropList does not yet hold, again checking types 1 to 10 only.
				s_expression_info.s_expression_info_data minfo = petnextdatalist[i];
				
				WeaponPropInfo wpinfo = null;
				if ( minfo.damage>0 )
				{
					// The lookup runs against petpropList; repeated types are filtered by
					// AddNextPetProp.
					wpinfo = FindPetProp(1);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 1;
						wpinfo.name = App.game.multiLangMgr.GetText( 10023 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.magicPower>0 )
				{
					wpinfo = FindPetProp(2);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 2;
						wpinfo.name = App.game.multiLangMgr.GetText( 10025 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.armor>0 )
				{
					wpinfo = FindPetProp(3);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 3;
						wpinfo.name = App.game.multiLangMgr.GetText( 10024 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.magicDefence>0 )
				{
					wpinfo = FindPetProp(4);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 4;
						wpinfo.name = App.game.multiLangMgr.GetText( 10026 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.hp>0 )
				{
					wpinfo = FindPetProp(5);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 5;
						wpinfo.name = App.game.multiLangMgr.GetText( 10021 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.manaRegen>0 )
				{
					wpinfo = FindPetProp(6);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 6;
						wpinfo.name = App.game.multiLangMgr.GetText( 10034 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.hit>0 )
				{
					wpinfo = FindPetProp(7);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 7;
						wpinfo.name = App.game.multiLangMgr.GetText( 10029 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.dodge>0 )
				{
					wpinfo = FindPetProp(8);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 8;
						wpinfo.name = App.game.multiLangMgr.GetText( 10030 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.criticalStrike>0 )
				{
					wpinfo = FindPetProp(9);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 9;
						wpinfo.name = App.game.multiLangMgr.GetText( 10031 );
						
						AddNextPetProp( wpinfo );
					}
				}
				
				if ( minfo.resilience>0 )
				{
					wpinfo = FindPetProp(10);
					if ( wpinfo==null )
					{
						wpinfo = new WeaponPropInfo();
						wpinfo.type = 10;
						wpinfo.name = App.game.multiLangMgr.GetText( 10032 );
						
						AddNextPetProp( wpinfo );
					}
				}
			}
			
			//-------------------
			
			Sort();
		}
		
		/// <summary>
		/// Advances one step in the list chosen by weapon_Type: each entry's num rises by 1 and its
		/// value by its addvalue. For example, num 14, value 50 and addvalue 5 become 15 and 55.
		/// Neither total nor the weapon_role and weapon_pet fields change.
		/// </summary>
		public void UpdateCurProp()
		{
			// weapon_Type 1 picks the role list; every other value picks the pet list.
			if ( weapon_Type==1 )
			{
				for(int i=0; i<rolepropList.Count; i++)
				{
					WeaponPropInfo pro = (WeaponPropInfo)rolepropList[i];
					// Raising every entry's num by the same amount keeps the descending order left
					// by Sort.
					pro.num += 1;
					pro.value += pro.addvalue;
				}
			}
			else
			{
				for(int i=0; i<petpropList.Count; i++)
				{
					WeaponPropInfo pro = (WeaponPropInfo)petpropList[i];
					pro.num += 1;
					pro.value += pro.addvalue;
				}
			}
		}
		
		//------------------------------------------------
		//排序
		//------------------------------------------------
		public int compareFunc( WeaponPropInfo left, WeaponPropInfo right)
		{
			// Returns 1 when left.num is greater than or equal to right.num, and -1 otherwise; it
			// never returns 0, so equal counts read as already in order.
			if (left.num >= right.num)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}
		
		
		/// <summary>
		/// Exchange sort that orders each current list by num, largest first, using on the order of
		/// n² comparisons. Every position i is compared with each later position k, and the two are
		/// swapped when compareFunc says the later one is larger. Example: nums 2, 5, 3 become 5,
		/// 2, 3 after i = 0, then 5, 3, 2 after i = 1.
		/// </summary>
		public void Sort()
		{
			for(int i=0; i<rolepropList.Count; i++)
			{
				for(int k=i+1; k<rolepropList.Count; k++)
				{
					// A negative result means list[k].num is greater than list[i].num, so the
					// larger entry moves forward to position i.
					if ( compareFunc((WeaponPropInfo)rolepropList[i], (WeaponPropInfo)rolepropList[k])<0 )
					{
						// The swap goes through tmp, so both slots keep valid references
						// throughout.
						WeaponPropInfo tmp = (WeaponPropInfo)rolepropList[k];
						rolepropList[k] = rolepropList[i];
						rolepropList[i] = tmp;
					}
				}
			}
			
			// The pet list is ordered by the same pass, independently of the role list.
			for(int i=0; i<petpropList.Count; i++)
			{
				for(int k=i+1; k<petpropList.Count; k++)
				{
					if ( compareFunc((WeaponPropInfo)petpropList[i], (WeaponPropInfo)petpropList[k])<0 )
					{
						WeaponPropInfo tmp = (WeaponPropInfo)petpropList[k];
						petpropList[k] = petpropList[i];
						petpropList[i] = tmp;
					}
				}
			}
			
		}
	}
}
