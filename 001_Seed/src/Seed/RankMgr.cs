/*
 * Caches leaderboard data by ranking type and pushes it to the `Ranking` UI. `SelectTag` shows
 * cached data or sends a request; the matching `ResponseRanking` overload stores the reply and
 * shows it. Type 0 holds the local role's own standing across ranking types (`FindRole`); other
 * types hold one full leaderboard. `GetRankDicUIInfo` turns a cached entry into UI rows, choosing
 * the columns by type, and `SetUI` adds the column headers.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Seed
{
    public class RankMgr
    {
        private static RankMgr instance = null;
        public static RankMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RankMgr();
                }
                return instance;
            }
        }
        /// <summary>
        /// A shared cache keyed by ranking type. It is filled only by the response handlers and
        /// emptied only when `DestoryRankMgr` drops the singleton.
        /// </summary>
        public bool initFlag = false;
        public Dictionary<int, RankTypeInfo> rankTypeDic = new Dictionary<int, RankTypeInfo>();

        /// <summary>
        /// Clearing `instance` makes the next `Instance` access build a new manager with an empty
        /// cache.
        /// </summary>
        public static void DestoryRankMgr()
        {
            instance = null;
        }

        /// <summary>
        /// Type 0 asks for the role's own rankings and any other value asks for that leaderboard. A
        /// cached type is shown without a request.
        /// </summary>
        public void SelectTag(int type)
        {
            if (rankTypeDic.ContainsKey(type))
            {
                SetUI(type);
            }
            else
            {
                if (type == 0)
                {
                    MsgRank.SendFindRole();
                }
                else
                {
                    MsgRank.SendFindRankingByType((ranking.RankingType)type);
                }
            }
        }
        public void ResponseRanking(ranking.FindRankingByTypeResponse data)
        {
            SetRankTypeInfo(data);
            SetUI((int)data.type);
        }

        public void ResponseRanking(ranking.FindRoleResponse data)
        {
            SetRankTypeInfo(data);
            SetUI(0);
        }

        /// <summary>
        /// Rows are keyed by their position in the reply (0, 1, 2...). `Dictionary.Add` throws if
        /// this type is already cached.
        /// </summary>
        private void SetRankTypeInfo(ranking.FindRankingByTypeResponse data)
        {
            RankTypeInfo info = new RankTypeInfo();
            info.type = (int)data.type;
            for (int i = 0; i < data.list.Count; i++)
            {
                RankInfo rank = new RankInfo();
                rank.rankId = data.list[i].rank;
                rank.roleId = data.list[i].id;
                rank.name = data.list[i].name;
                rank.value1 = data.list[i].value1;
                rank.value2 = data.list[i].value2;
                rank.index = i;

                info.rankDic.Add(rank.index, rank);
            }
            rankTypeDic.Add(info.type, info);
        }

        /// <summary>
        /// Rows are keyed by ranking type minus 1, so replies covering types 1 to 6 give keys 0 to
        /// 5.
        /// </summary>
        private void SetRankTypeInfo(ranking.FindRoleResponse data)
        {
            RankTypeInfo info = new RankTypeInfo();
            info.type = 0;
            for (int i = 0; i < data.list.Count; i++)
            {
                RankInfo rank = new RankInfo();
                rank.rankId = data.list[i].rank;
                rank.type = (int)data.list[i].type;
                rank.value1 = data.list[i].value1;
                rank.value2 = data.list[i].value2;
                info.rankDic.Add(rank.type - 1, rank);
            }
            rankTypeDic.Add(info.type, info);
        }

        /// <summary>
        /// Loops i from 0 to Count-1 and looks up `rankDic[i]` by key, so the keys must run from 0
        /// without gaps.
        /// </summary>
        private Dictionary<int, RankingUIInfo.RankInfo> GetRankDicUIInfo(RankTypeInfo data)
        {
            Dictionary<int, RankingUIInfo.RankInfo> uiInfo = new Dictionary<int, RankingUIInfo.RankInfo>();
            for (int i = 0; i < data.rankDic.Count; i++)
            {
                if (data.type != 0)
                {
                    RankingUIInfo.RankInfo temp = new RankingUIInfo.RankInfo();
                    temp.uiId = data.rankDic[i].index;
                    temp.isBase = true;
                    // `isMine` marks the row whose role id equals the local user's id.
                    if (data.rankDic[i].roleId == App.game.localUserData.UserID)
                    {
                        temp.isMine = true;
                    }
                    temp.level = data.rankDic[i].rankId;
                    temp.nickName = data.rankDic[i].name;
                    // Level, role combat and wanted rows show a career name in the second column.
                    // Match rows show a league name from `s_league_info`, and pet rows leave it
                    // empty.
                    switch ((ranking.RankingType)data.type)
                    {
                        case ranking.RankingType.LEVEL:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.value2 = GetCareerName(data.rankDic[i].value2);
                            break;
                        case ranking.RankingType.PETCOMBAT:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.value2 = string.Empty;
                            break;
                        case ranking.RankingType.ROLECOMBAT:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.value2 = GetCareerName(data.rankDic[i].value2);
                            break;
                        case ranking.RankingType.SINGLEMATCH:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.value2 = App.game.multiLangMgr.GetText(s_league_info.GetDataById(data.rankDic[i].value2).name);
                            break;
                        case ranking.RankingType.TEAMMATCH:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.value2 = App.game.multiLangMgr.GetText(s_league_info.GetDataById(data.rankDic[i].value2).name);
                            break;
                        case ranking.RankingType.WANTED:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.value2 = GetCareerName(data.rankDic[i].value2);
                            break;
                    }
                    uiInfo.Add(temp.uiId, temp);
                }
                else
                {
                    RankingUIInfo.RankInfo temp = new RankingUIInfo.RankInfo();
                    temp.uiId = data.rankDic[i].type - 1;
                    temp.isBase = false;
                    temp.isMine = false;
                    temp.level = data.rankDic[i].rankId;
                    // A rank of 0 sets `isOut` on this summary row.
                    if (data.rankDic[i].rankId == 0)
                    {
                        temp.isOut = true;
                    }
                    // On the type-0 page each row is labelled with its own ranking type instead of
                    // showing a career or league.
                    switch ((ranking.RankingType)data.rankDic[i].type)
                    {
                        case ranking.RankingType.LEVEL:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.typeName = App.game.multiLangMgr.GetText("rankLevel");
                            break;
                        case ranking.RankingType.PETCOMBAT:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.typeName = App.game.multiLangMgr.GetText("pet");
                            break;
                        case ranking.RankingType.ROLECOMBAT:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.typeName = App.game.multiLangMgr.GetText("combat");
                            break;
                        case ranking.RankingType.SINGLEMATCH:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.typeName = App.game.multiLangMgr.GetText("singleMatch");
                            break;
                        case ranking.RankingType.TEAMMATCH:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.typeName = App.game.multiLangMgr.GetText("teamMatch");
                            break;
                        case ranking.RankingType.WANTED:
                            temp.value1 = data.rankDic[i].value1.ToString();
                            temp.typeName = App.game.multiLangMgr.GetText("wanted");
                            break;
                        default: break;
                    }
                    uiInfo.Add(data.rankDic[i].type - 1, temp);
                }
            }
            return uiInfo;
        }

        /// <summary>
        /// Chooses the header texts for types 1 to 6. Type 0, or any other value, leaves both
        /// empty. `rankTypeDic[type]` must already be cached.
        /// </summary>
        private void SetUI(int type)
        {
            string value1 = string.Empty;
            string value2 = string.Empty;
            switch (type)
            {
                case 1:
                    value1 = App.game.multiLangMgr.GetText("rankLevel");
                    value2 = App.game.multiLangMgr.GetText(21000451);
                    break;
                case 2:
                    value1 = App.game.multiLangMgr.GetText("combat");
                    value2 = App.game.multiLangMgr.GetText(21000451);
                    break;
                case 3:
                    value1 = App.game.multiLangMgr.GetText("combat");
                    value2 = string.Empty;
                    break;
                case 4:
                    value1 = App.game.multiLangMgr.GetText("combat");
                    value2 = App.game.multiLangMgr.GetText(21000451);
                    break;
                case 5:
                    value1 = App.game.multiLangMgr.GetText("score");
                    value2 = App.game.multiLangMgr.GetText("matchName");
                    break;
                case 6:
                    value1 = App.game.multiLangMgr.GetText("score");
                    value2 = App.game.multiLangMgr.GetText("matchName");
                    break;
            }
            Ranking.instance.SetUI(GetRankDicUIInfo(rankTypeDic[type]), type, value1,value2);
        }

        /// <summary>
        /// Ids 1 and 2 use "career_1" and "career_2", id 4 uses "career_3" and id 3 uses
        /// "career_4". Any other id gives an empty string.
        /// </summary>
        private string GetCareerName(int id)
        {
            string name = string.Empty;
            switch (id)
            {
                case 1:
                    name = App.game.multiLangMgr.GetText("career_1");
                    break;
                case 2:
                    name = App.game.multiLangMgr.GetText("career_2");
                    break;
                case 4:
                    name = App.game.multiLangMgr.GetText("career_3");
                    break;
                case 3:
                    name = App.game.multiLangMgr.GetText("career_4");
                    break;
            }
            return name;
        }

        /// <summary>
        /// One cached page: its ranking type and its rows, keyed as described in `SetRankTypeInfo`.
        /// </summary>
        public class RankTypeInfo
        {
            public int type = 0;
            public Dictionary<int, RankInfo> rankDic = new Dictionary<int, RankInfo>();
        }

        /// <summary>
        /// One row. `type` is filled only for type-0 pages, and `index` and `name` only for full
        /// leaderboards.
        /// </summary>
        public class RankInfo
        {
            public int rankId = 0;
            public long roleId = 0;
            public string name = string.Empty;
            public int type = 1;
            public int value1 = 0;
            public int value2 = 0;
            public int index = 0;
        }
    }
}
