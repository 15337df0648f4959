/*
 * Keeps one shared store of card templates, partners, materials and treat entries for the card
 * screens, and passes changes on to the frame singletons that draw them (CardFrame, FlyUpFrame,
 * SwallowFrame, PartnerFrame, FlyUp, Swallow). Callers fill each ArrayList through its Add method,
 * read it back by index or id, and empty it with the matching Clear method. Most lookups return
 * null when an index is past the end or an id is not found, but GetFlyMatItem, GetPowerMatItem and
 * GetMatItemByIndex index the list directly. MatList holds the total for each material id, while
 * powerMatList and flyMatList hold pending counts for their screens that are checked against, or
 * subtracted from, those totals. curPartnerId, destPartnerId and curTreatId carry the current
 * selection between calls, so UpdatePartnerState must come after DestPartnerID is set, and
 * UpdateTreatState needs CurTreatID set to a valid index first.
 */
using System;
using System.Collections;

using UnityEngine;
using Seed;

namespace Seed
{
    /// <summary>
    /// 卡牌管理器.
    /// </summary>
    public class CardMgr
    {
        /// <summary>
        /// 当前状态.
        /// </summary>
        public bool status = false;
        /// <summary>
        /// 下一个状态,新出现的卡牌只有第一次才飘.
        /// </summary>
        public bool next_status = false;
        /// <summary>
        /// 当前选择吞噬伙伴的编号.
        /// </summary>
        private long curPartnerId = 0;
        /// <summary>
        /// 目的伙伴的编号,每次起飞扣除原伙伴,添加新的伙伴.
        /// </summary>
        private long destPartnerId = 0;

        /// <summary>
        /// 当前保护状态的卡牌序列.
        /// </summary>
        private int curProtectIndex = -1;
        /// <summary>
        /// 当前背包点击的卡牌序列.
        /// </summary>
        private int curBagIndex = -1;
        /// <summary>
        /// Index into TreatList of the treat being acted on, not a treat type; -1 means nothing is
        /// chosen, and UpdateTreatState then returns at once.
        /// </summary>
        private int curTreatId = -1;

        /// <summary>
        /// 卡牌的容器.
        /// </summary>
        private ArrayList cardTempList = new ArrayList();
        /// <summary>
        /// 伙伴的容器.
        /// </summary>
        private ArrayList partnerList = new ArrayList();
        /// <summary>
        /// 材料的容器.
        /// </summary>
        private ArrayList flyMatList = new ArrayList();
        /// <summary>
        /// 吞噬材料的容器.
        /// </summary>
        private ArrayList powerMatList = new ArrayList();
        /// <summary>
        /// 使用的材料.
        /// </summary>
        private ArrayList partnerMatList = new ArrayList();

        /// <summary>
        /// 所有材料的集合.
        /// </summary>
        private ArrayList MatList = new ArrayList();
        /// <summary>
        /// Treat状态.
        /// </summary>
        private ArrayList TreatList = new ArrayList();
        /// <summary>
        /// 临时列表中的物品,觉醒界面的数据.
        /// </summary>
		private ArrayList tempList = new ArrayList();
        /// <summary>
        /// 升级界面的伙伴列表.
        /// </summary>
        private ArrayList flyPartnerList = new ArrayList();
        /// <summary>
        /// Gets the temp list.
        /// </summary>
        /// <value>The temp list.</value>
        public ArrayList TempList
        {
            get
            {
                // Returns the live list, so a caller that changes it changes the same list that
                // GetTempPartnersById fills and ClearTempPartners empties.
                return tempList;
            }
        }
        /// <summary>
        /// The constructor is public, so other code can build instances apart from the one that
        /// Instance hands out.
        /// </summary>
        public CardMgr()
        {

        }
        /// <summary>
        /// 单例.
        /// </summary>
        private static CardMgr instance = null;
        public static CardMgr Instance
        {
            get
            {
                // The object is built on the first read, and every later read returns that same
                // object, so all lists and selections below are shared by every caller.
                if (instance == null)
                {
                    instance = new CardMgr();
                    
                }
                return instance;
            }
        }

		/// <summary>
		/// Adds the treat.
		/// </summary>
		/// <param name="info">Info.</param>
		public void AddTreat (TreatInfo info)
		{
			// Appends with no check for a repeated type; GetTreatByType then returns the earliest
			// entry with a matching type.
			TreatList.Add(info);
		}

		/// <summary>
		/// 清除Treat列表.
		/// </summary>
		public void ClearTreatList ()
		{
			TreatList.Clear ();
		}
		/// <summary>
		/// Updates the treat item.
		/// </summary>
		/// <param name="info">Info.</param>
		public void UpdateTreatItem (TreatInfo info)
		{
			// Only forwards to CardFrame with false as the second argument; the info object is not
			// changed here.
			CardFrame.Instance.UpdateTreatItem (info,false);
		}

		/// <summary>
		/// Gets the list count.
		/// </summary>
		/// <returns>The list count.</returns>
		public int GetTreatListCount ()
		{
			return TreatList.Count;
		}
		/// <summary>
		/// Gets the treat by index.
		/// </summary>
		/// <returns>The treat by index.</returns>
		/// <param name="index">Index.</param>
		public TreatInfo GetTreatByIndex (int index)
		{
			// Only -1 and indices at or past Count return null; -1 is the value curTreatId holds
			// when nothing is chosen.
			if (index != -1 && index < TreatList.Count)
			{
				return (TreatInfo)TreatList [index];
			}
			return null;
		}

		/// <summary>
		/// Gets the treat by type.
		/// </summary>
		/// <returns>The treat by type.</returns>
		/// <param name="type">Type.</param>
		public TreatInfo GetTreatByType (int type)
		{
			// Linear scan in insertion order; the first entry whose type matches wins.
			for (int i = 0; i < TreatList.Count; i++)
			{
				TreatInfo tmp = (TreatInfo)TreatList [i];
				if (tmp.type == type)
				{
					return tmp;
				}
			}
			return null;
		}

		#region 卡牌

		/// <summary>
		/// 增加卡牌空间.
		/// </summary>
		/// <param name="temp"></param>
		public void AddCardTemp(CardTemp temp)
		{
			// Nothing caps the list here; IsMaxCard and GetCardNoneCount both count against a
			// limit of 16.
			cardTempList.Add(temp);
		}
		/// <summary>
		/// 根据索引获得卡牌模板.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public CardTemp GetCardByIndex(int id)
		{
			// Only the upper bound is tested: an index at or past Count gives null.
			if (id < cardTempList.Count)
			{
				return (CardTemp)cardTempList[id];
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 根据id获得卡牌.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public CardTemp GetCardById(int id)
		{
			for (int i = 0; i < cardTempList.Count; i++)
			{
				CardTemp tmp = (CardTemp)cardTempList[i];
				// Templates with state 1 are skipped, so one in that state is never returned by
				// id, even when it is the only match.
				if (tmp.id == id && tmp.state != 1)
				{
					return tmp;
				}
			}
			return null;
		}
		#endregion

        #region 伙伴
        /// <summary>
        /// 根据战力排序.
        /// </summary>
        public void Sort()
        {
            // Pairwise swap sort: for each slot i, every later partner j that compares greater is
            // swapped into slot i, so after pass i that slot holds the greatest remaining partner.
            // Example with powers [3,5,4]: at i=0, 3<5 swaps to [5,3,4] and 5>4 keeps it; at i=1,
            // 3<4 swaps to [5,4,3]. The list ends in descending order and takes O(n²) comparisons.
            for (int i = 0; i < partnerList.Count; i++)
            {
                for (int j = i + 1; j < partnerList.Count; j++)
                {
                    
                    if (compareFunc((PartnerInfo)partnerList[i], (PartnerInfo)partnerList[j]) < 0)
                    {
                        PartnerInfo tmp = (PartnerInfo)partnerList[j];
                        partnerList[j] = partnerList[i];
                        partnerList[i] = tmp;
                    }
                }
            }
        }
        /// <summary>
        /// 进行排序的回调实现.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public int compareFunc(PartnerInfo left, PartnerInfo right)
        {
            // Compares by power, then level, then type, each in ascending order; Sort swaps on a
            // negative result, which is why the list ends with the greatest partner first.
            if (left.power > right.power)
            {
                return 1;
            }
            else if (left.power < right.power)
            {
                return -1;
            }
            else
            {
                if (left.level > right.level)
                {
                    return 1;
                }
                else if (left.level < right.level)
                {
                    return -1;
                }
                else
                {
                    if (left.type > right.type)
                    {
                        return 1;
                    }
                    else if (left.type < right.type)
                    {
                        return -1;
                    }
                    else
                    {
                        // Returns 0 only when power, level and type are all equal; Sort then
                        // leaves the pair where they are.
                        return 0;
                    }
                }
            }


        }

        /// <summary>
        /// 是否是满足16卡.
        /// </summary>
        /// <returns></returns>
        public bool IsMaxCard()
        {
            // Exact test on 16 cards.
            if (cardTempList.Count == 16)
            {
                return true;
            }
            return false;
        }
        public int GetCardNoneCount()
        {
            // Free slots out of 16; for example 11 cards give 5. The result is negative if more
            // than 16 cards were added.
            return 16 - cardTempList.Count;
        }

        /// <summary>
        /// 清除卡牌.
        /// </summary>
        public void ClearCardTemp()
        {
            // The data list is emptied first, then the displayed cards are cleared and the usage
            // info is refreshed on CardFrame.
            cardTempList.Clear();

            // 界面中的卡牌也要删除.
            CardFrame.Instance.ClearCard();

            CardFrame.Instance.UpdateUseInfo();
        }
        /// <summary>
        /// 更新卡牌状态.
        /// </summary>
        /// <param name="temp"></param>
        public void UpdateCard(CardTemp temp)
        {
            // The temp argument is not passed on; only CardFrame.UpdateCard is called.
            CardFrame.Instance.UpdateCard();
        }

        /// <summary>
        /// 添加伙伴.
        /// </summary>
        /// <param name="info"></param>
        public void AddPartner(PartnerInfo info)
        {
            // No check on severid, so with repeats GetPartnerInfoById returns the first one added.
            partnerList.Add(info);
        }
        /// <summary>
        /// 清除伙伴.
        /// </summary>
        public void ClearPartners()
        {
            // Only partnerList is emptied; tempList and flyPartnerList are left as they are and
            // can still hold the same PartnerInfo objects.
            partnerList.Clear();
        }
        /// <summary>
        /// 清除临时伙伴.
        /// </summary>
        public void ClearTempPartners()
        {
            // GetTempPartnersById appends without clearing, so call this before it to avoid piling
            // up entries from earlier lookups.
            tempList.Clear();
        }
        /// <summary>
        /// 根据伙伴id获得tempparter列表
        /// </summary>
        public void GetTempPartnersById(int id)
        {
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo info = (PartnerInfo)partnerList[i];
                // Matches on the card template id, not on severid, and takes only partners whose
                // is_use is false; every match is appended.
                if (!info.is_use && info.id == id)
                {
                    tempList.Add(info);
                }
            }
        }

        /// <summary>
        /// 根据Index获得伙伴的指针.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public PartnerInfo GetPartnerInfoByIndex(int index)
        {
            // Only the upper bound is tested.
            if (index >= partnerList.Count)
            {
                return null;
            }
            else
            {
                return (PartnerInfo)partnerList[index];
            }
        }
        /// <summary>
        /// 根据伙伴id，获得伙伴模板信息.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PartnerInfo GetPartnerInfoById(long id)
        {
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo partner = (PartnerInfo)partnerList[i];
                // Matches on severid, the long key kept in curPartnerId and destPartnerId, not on
                // the template id.
                if (partner.severid == id)
                {
                    return partner;
                }
            }
            return null;
        }


        /// <summary>
        /// 根据伙伴id 获得伙伴信息.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PartnerInfo GetPartnerInfoByPartnerId(int id, bool bHave = false)
        {
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo partner = (PartnerInfo)partnerList[i];
                // With bHave set, partners in state -1 are passed over; without it, the first id
                // match is returned whatever its state.
                if (bHave)
                {
                    if (partner.id == id && partner.state != -1)
                    {
                        return partner;
                    }
                }
                else
                {
                    if (partner.id == id)
                    {
                        return partner;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获得当前被使用的伙伴总数.
        /// </summary>
        /// <returns></returns>
        public int GetUsedPartnersCount()
        {
            // Counts is_use flags across all partners, whatever their state.
            int count = 0;
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo partner = (PartnerInfo)partnerList[i];
                if (partner.is_use)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 是否有相同类型的伙伴.
        /// </summary>
        public bool IsSameType(int type)
        {
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo partner = (PartnerInfo)partnerList[i];
                // Only partners in use count, so an unused partner of the same type gives false.
                if (partner.is_use && partner.type == type)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 升级材料

        /// <summary>
        /// 添加使用伙伴材料.
        /// </summary>
        /// <param name="item"></param>
        public void AddPartnerMatItem(MatInfo item)
        {
            // Appends; items are read back by index through GetPartnerMatItemByIndex.
            partnerMatList.Add(item);
        }
        /// <summary>
        /// 清除.
        /// </summary>
        public void ClearPartnerMatItem()
        {
            partnerMatList.Clear();
        }
        /// <summary>
        /// 根据Index获得item.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MatInfo GetPartnerMatItemByIndex(int index)
        {
            if (index >= partnerMatList.Count)
            {
                return null;
            }
            else
            {
                return (MatInfo)partnerMatList[index];
            }
        }
        /// <summary>
        /// 获得列表的大小。
        /// </summary>
        /// <returns></returns>
        public int GetPartnerMatListSize()
        {
            return partnerMatList.Count;
        }


        /// <summary>
        /// 添加界面中启用的伙伴.
        /// </summary>
        /// <param name="item"></param>
        public void AddFlyMatItem(PartnerInfo item)
        {
            // Adds to flyPartnerList, not flyMatList; GetFlyMatItemByIndex, GetFlyMatListSize and
            // UpdateFlyMatItemCount all read flyPartnerList.
            flyPartnerList.Add(item);
        }
        /// <summary>
        /// 清除物品.
        /// </summary>
        public void ClearFlyMatItem()
        {
            flyPartnerList.Clear();
        }
        /// <summary>
        /// 根据Index获得item.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public PartnerInfo GetFlyMatItemByIndex(int index)
        {
            if (index >= flyPartnerList.Count)
            {
                return null;
            }
            else
            {
                return (PartnerInfo)flyPartnerList[index];
            }
        }
        /// <summary>
        /// 为加号与减号更新item的数量.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="bAdd"></param>
        public void UpdateFlyMatItemCount(int index, bool bAdd)
        {
            // Looks up the card data for the partner's template id and sends its qualityExp to
            // FlyUpFrame with 0 as the count; bAdd only picks the last argument, and no count is
            // stored on this object.
            PartnerInfo tmp = GetFlyMatItemByIndex(index);
            if (tmp != null)
            {
                s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(tmp.id);

                if (bAdd)
                {
                    FlyUpFrame.Instance.UpdateTempExp(data.qualityExp,0,true);
                }
                else
                {

                    FlyUpFrame.Instance.UpdateTempExp(data.qualityExp,0,false);
                }
            }
        }
        /// <summary>
        /// 获得列表的大小.
        /// </summary>
        /// <returns></returns>
        public int GetFlyMatListSize()
        {
            return flyPartnerList.Count;
        }
        /// <summary>
        /// 获得物品的数量.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetFlyMatItemCount(int index)
        {
            PartnerInfo tmp = GetFlyMatItemByIndex(index);
            if(tmp != null)
            {
                return 0;
            }
            return 0;
        }


        /// <summary>
        /// 获得经验技能.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MatInfo GetFlyMatItem(int index)
        {
            // Indexes flyMatList directly, so an index past the end throws
            // ArgumentOutOfRangeException instead of returning null.
            return (MatInfo)flyMatList[index];
        }
        /// <summary>
        /// 是否可以起飞.
        /// </summary>
        /// <returns></returns>
        public bool IsCanFlyUp()
        {
            // True as soon as any material in flyMatList has a pending count above 0; an empty
            // list gives false.
            for (int i = 0; i < flyMatList.Count;i++ )
            {
                MatInfo matinfo = (MatInfo)flyMatList[i];
                if (matinfo.count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 重置伙伴的状态.
        /// </summary>
        public void ResetPartnerState()
        {
            // Puts every partner back to state 0 except those at -1. Once SetPartnerStateNone has
            // moved a partner to -1, this reset leaves it there.
            for (int i = 0; i < partnerList.Count;i++ )
            {
                PartnerInfo tmp = (PartnerInfo)partnerList[i];
                if (tmp != null)
                {
                    if (tmp.state != -1)
                    {
                        tmp.state = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 把参赛的物品全部变成结束的那种.
        /// </summary>
        public void SetPartnerStateNone()
        {
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo tmp = (PartnerInfo)partnerList[i];
                if (tmp != null)
                {
                    // Only state 1 becomes -1; partners in any other state keep their state.
                    if (tmp.state == 1)
                    {
                        tmp.state = -1;
                    }
                }
            }
        }

        /// <summary>
        /// 恢复升级的物品数量.
        /// </summary>
        public void ReSetFlyMatItem()
        {
            // For each material with a pending count, that count is subtracted from the MatList
            // total for the same MatId, the pending count is set to 0, and FlyUp row i is redrawn.
            // Example: pending 3 against a total of 10 leaves a total of 7 and a pending count of
            // 0.
            for (int i = 0; i < flyMatList.Count;i++ )
            {
                MatInfo tmp = (MatInfo)flyMatList[i];
                MatInfo total = GetMatItem(tmp.MatId);
                if (tmp.count > 0)
                {
                    total.TotalCount -= tmp.count;
                    tmp.count = 0;
                    FlyUp.Instance.UpdateCount(i, tmp.count, total.TotalCount);
                }
            }
        }


        /// <summary>
        /// 恢复吞噬物品数量.
        /// </summary>
        public void ReSetPowerMatItem()
        {
            // Does the same for powerMatList, redrawing rows through Swallow.
            for (int i = 0; i < powerMatList.Count; i++)
            {
                MatInfo tmp = (MatInfo)powerMatList[i];
                MatInfo total = GetMatItem(tmp.MatId);
                if (tmp.count > 0)
                {
                    total.TotalCount -= tmp.count;
                    tmp.count = 0;
                    Swallow.Instance.UpdateCount(i, tmp.count, total.TotalCount);
                }
            }
        }
        #endregion

        #region 吞噬

        /// <summary>
        /// 是否有目标客体.
        /// </summary>
        /// <returns></returns>
        public bool IsCanPower()
        {
            // True when any partner is in state 1, the state that SetPartnerStateNone later
            // changes to -1.
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo tmp = (PartnerInfo)partnerList[i];
                if (tmp.state == 1)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 添加使用伙伴吞噬材料.
        /// </summary>
        /// <param name="item"></param>
        public void AddPowerMatItem(MatInfo item)
        {
            // Appends; the list position is the index passed to UpdatePowerMatItemCount and to the
            // Swallow rows.
            powerMatList.Add(item);
        }
        /// <summary>
        /// 清除.
        /// </summary>
        public void ClearPowerMatItem()
        {
            powerMatList.Clear();
        }
        /// <summary>
        /// 根据Index获得item.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MatInfo GetPowerMatItemByIndex(int index)
        {
            // Only the upper bound is tested.
            if (index >= powerMatList.Count)
            {
                return null;
            }
            else
            {
                return (MatInfo)powerMatList[index];
            }
        }
        /// <summary>
        /// 为加号与减号更新item的数量.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="bAdd"></param>
        public void UpdatePowerMatItemCount(int index, bool bAdd)
        {
            MatInfo tmp = GetPowerMatItemByIndex(index);
            if (tmp != null)
            {
                // The limit for the pending count is the MatList total for this MatId.
                // GetMatItemCount gives 0 for an unknown id, so nothing can be added for such a
                // material.
                int total = GetMatItemCount(tmp.MatId);
                if (bAdd)
                {
                    // Plus stops at the total and minus stops at 0. For example, with total 2 and
                    // count 2, another plus leaves the count alone and SwallowFrame is not called.
                    if (tmp.count < total)
                    {
                        tmp.count++;
                        // Passes the material's strengthenExp with the new count and the
                        // direction, so SwallowFrame gets the count after the change.
                        SwallowFrame.Instance.UpdateTempExp(tmp.strengthenExp,tmp.count,true);
                    }
                }
                else
                {
                    if (tmp.count > 0)
                    {
                        tmp.count--;
                        SwallowFrame.Instance.UpdateTempExp(tmp.strengthenExp,tmp.count,false);
                    }
                }
                // Runs for every valid index, even when the count did not change, so the row
                // always shows the current count and total.
                Swallow.Instance.UpdateCount(index, tmp.count, total);
            }
        }
        /// <summary>
        /// 获得列表的大小.
        /// </summary>
        /// <returns></returns>
        public int GetPowerMatListSize()
        {
            return powerMatList.Count;
        }
        public int GetPowerMatItemCount(int index)
        {
            MatInfo tmp = GetPowerMatItemByIndex(index);
            if (tmp != null)
            {
                // Pending count chosen on the swallow screen; an index past the end gives 0.
                return tmp.count;
            }
            return 0;
        }
        public MatInfo GetPowerMatItem(int index)
        {
            // Indexes powerMatList directly, with no bounds test, unlike GetPowerMatItemByIndex.
            return (MatInfo)powerMatList[index];
        }
        #endregion

        #region 物品

        /// <summary>
        /// 增加物品到指定的容器中.
        /// </summary>
        /// <param name="item"></param>
        public void AddMatItem(MatInfo item)
        {
            // Entries are not merged by MatId; GetMatItem and GetMatItemCount both return the
            // first entry with a given id.
            MatList.Add(item);
        }
        /// <summary>
        /// 清除物品.
        /// </summary>
        public void ClearMatItem()
        {
            MatList.Clear();
        }
        /// <summary>
        /// 根据Index获得item.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MatInfo GetMatItemByIndex(int index)
        {
            // Direct indexer, so an index out of range throws instead of giving null.
            return (MatInfo)MatList[index];
        }

		public int GetMatItemCount(int id)
		{
			for (int i = 0; i < MatList.Count; i++)
			{
				MatInfo item = (MatInfo)MatList[i];
				if (item.MatId == id)
				{
					// TotalCount of the first entry with this id; an unknown id also gives 0, so
					// the caller cannot tell it from a real total of 0.
					return item.TotalCount;
				}
			}
			return 0;
		}

        /// <summary>
        /// 获得列表的大小.
        /// </summary>
        /// <returns></returns>
        public int GetMatListSize()
        {
            return MatList.Count;
        }
        /// <summary>
        /// 获得相应的指针.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MatInfo GetMatItem(int id)
        {
            for (int i = 0; i < MatList.Count; i++)
            {
                MatInfo item = (MatInfo)MatList[i];
                if (item.MatId == id)
                {
                    return item;
                }
            }
            // Gives null for an id that is not in MatList.
            return null;
        }
        #endregion

        public void UpdatePartners(PartnerInfo info)
        {
            // Forwards to PartnerFrame only; no data in this class changes.
            PartnerFrame.Instance.UpdatePartners(info);
        }

        /// <summary>
        /// 更新伙伴的信.
        /// </summary>
        /// <param name="exp"></param>
        public void UpdateCurPartnerPower(long id,int cardid, int exp)
        {
            //降临的也可能是新的伙伴，所以可能在列表中找不到.
            PartnerInfo info = GetPartnerInfoById(id);
            // When severid id is not in partnerList, nothing changes, including curPartnerId.
            if (info != null)
            {
                // When cardid differs from the stored template id, every template field is
                // reloaded from the data for cardid, the partner is marked in use, its state is
                // set to 0, and FlyUpFrame rebuilds its partner page. If there is no data for
                // cardid, the partner is left untouched.
                if (info.id != cardid)
                {
                    s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById(cardid);
                    if (data != null)
                    {
                        info.severid = id;
                        info.id = cardid;
                        info.power = data.quality;
                        info.type = data.partnerType;
                        info.quality = data.qualityExp;
                        info.levellimit = data.strengthenLevelUp;
                        info.is_use = true;
                        info.power_exp = exp;
                        // The real exp and the temp exp start equal, so any preview begins from
                        // the stored value.
                        info.power_tempexp = exp;
						info.state = 0;
                        curPartnerId = id;
                        // FlyUpFrame is tested for null here, and its updates are skipped when it
                        // is null.
                        if (FlyUpFrame.Instance != null)
                        {
                            FlyUpFrame.Instance.SetPartnerPage();
                            FlyUpFrame.Instance.UpdateParnters(true);
                        }
                    }
                }
                else
                {
                    // Same template id: only the exp values and curPartnerId change, and
                    // FlyUpFrame refreshes with false.
                    info.power_exp = exp;
                    info.power_tempexp = exp;
					curPartnerId = id;
                    if (FlyUpFrame.Instance != null)
                    {
                        FlyUpFrame.Instance.UpdateParnters(false);
                    }
                }
            }
        }
        /// <summary>
        /// 更新伙伴的信息.
        /// </summary>
        /// <param name="exp"></param>
        public void UpdateCurPartnerLevel(int level,int exp)
        {
            // Works on curPartnerId, so it must follow a call that sets it, such as
            // UpdateCurPartnerPower or the CurPartnerID setter; an unknown id changes nothing.
            PartnerInfo info = GetPartnerInfoById(curPartnerId);
            if (info != null)
            {
                // The real and temp values of level and exp are set to the same numbers.
                info.level = level;
                info.templevel = level;
                info.level_exp = exp;
                info.level_tempexp = exp;
            }
        }

        /// <summary>
        /// Plain stored value, -1 until set; nothing else in this class reads it.
        /// </summary>
        public int CurProtectIndex
        {
            set
            {
                curProtectIndex = value;
            }
            get
            {
                return curProtectIndex;
            }
        }

        /// <summary>
        /// Plain stored value, -1 until set; nothing else in this class reads it.
        /// </summary>
        public int CurBagIndex
        {
            set
            {
                curBagIndex = value;
            }
            get
            {
                return curBagIndex;
            }
        }
        /// <summary>
        /// 更改状态.
        /// </summary>
        /// <param name="count"></param>
        public void UpdateTreatState(int count ,int nextcount)
        {
			// A value of -1 means no treat is chosen, and nothing changes.
			if (instance.CurTreatID == -1) 
			{
				return;
			}
			int curid = instance.CurTreatID;
            TreatInfo info = GetTreatByIndex(curid);
            if (info != null)
            {
                // Takes count from the current entry; bState stays true only while num is above 0.
                // Example: num 3 and count 3 give 0, so bState becomes false.
                info.num -= count;
                if (info.num > 0)
                {
                    info.bState = true;
                }
                else
                {
                    info.bState = false;
                }
                CardFrame.Instance.UpdateTreatItem(info,false);
            }
            
            // The entry right after the current one gains nextcount; for example, curid 2 with
            // nextcount 1 raises entry 3 from 0 to 1.
            TreatInfo nextinfo = GetTreatByIndex(curid + 1);
            if (nextinfo != null)
            {
                nextinfo.num += nextcount;
                if (nextinfo.num > 0)
                {
                    nextinfo.bState = true;
                    // bfirst records that the entry was already sent with true, so CardFrame gets
                    // true only the first time the entry turns positive and false on every later
                    // update.
                    if (!nextinfo.bfirst)
                    {
                        nextinfo.bfirst = true;
                        CardFrame.Instance.UpdateTreatItem(nextinfo, true);
                    }
                    else
                    {
                        CardFrame.Instance.UpdateTreatItem(nextinfo, false);
                    }
                }
                else
                {
                    nextinfo.bState = false;
                    CardFrame.Instance.UpdateTreatItem(nextinfo, false);
                }
            }
        }

		public int GetCardCount()
		{
			// Number of card templates held, the same count that IsMaxCard and GetCardNoneCount
			// test against 16.
			return cardTempList.Count;
		}

        /// <summary>
        /// UpdatePartnerState reads this, so set it before calling that method.
        /// </summary>
        public long DestPartnerID
        {
            set
            {
                destPartnerId = value;
            }
            get
            {
                return destPartnerId;
            }
        }

        public long CurPartnerID
        {
            set
            {
                curPartnerId = value;
            }
            get
            {
                return curPartnerId;
            }
        }

        public int CurTreatID
        {
            set
            {
                curTreatId = value;
            }
            get
            {
                return curTreatId;
            }
        }
		/// <summary>
		/// 更改伙伴状态，主要是为觉醒
		/// </summary>
		public void UpdatePartnerState()
		{
			// The current partner is marked unused and the destination partner is marked in use.
			// Either half is skipped if its id is not found, but curPartnerId still moves.
			PartnerInfo next = GetPartnerInfoById (curPartnerId);
			if (next != null) 
			{
				next.is_use = false;
			}
			PartnerInfo curinfo = GetPartnerInfoById (destPartnerId);
			if (curinfo != null) 
			{
				curinfo.is_use = true;
			}
			// Afterwards CurPartnerID and DestPartnerID hold the same value until DestPartnerID is
			// set again.
			curPartnerId = destPartnerId;
		}

		public int GetPartnerCount()
		{
			return partnerList.Count;
		}

        public int GetActiveParnterCount()
        {
            int count = 0;
            for (int i = 0; i < partnerList.Count; i++)
            {
                PartnerInfo tmp = (PartnerInfo)partnerList[i];
                // Counts partners not in state -1, which are the ones ResetPartnerState can set
                // back to 0.
                if (tmp.state != -1)
                {
                    count++;
                }
            }

            return count;
        }
		public string GetPartnerString()
		{
			// 0 means no partner is chosen.
			if (curPartnerId == 0) 
			{
				return string.Empty;
			}
			// Gives the empty string when the id is not found or there is no card data for the
			// partner's template id; otherwise it gives that data's needMaterID.
			PartnerInfo info = Instance.GetPartnerInfoById (curPartnerId);
			if (info != null)
			{
				s_card_partner_info.s_card_partner_info_data data = s_card_partner_info.GetDataById (info.id);
				if (data != null) 
				{
					return data.needMaterID;
				}
			}
			return string.Empty;
		}
    }
}
