/*
 * Plain data classes passed to the tournament UI items. Their strings default to empty and
 * RewardRankItem creates its own RankReward, so a new instance gives empty text instead of null.
 */
using UnityEngine;

public class TournamentUIInfo {

    

    public class RankInfo {

        public int rankIndex;
        public string name = string.Empty;
        public int integral;
        public string winrate = string.Empty;
    }

    public class DayReward {

        public Type type;
        public string name = string.Empty;

        /// <summary>
        /// The order matters: TournamentDayRewardItem uses these values as indexes into its boxTras
        /// array.
        /// </summary>
        public enum Type {
            cantGet,
            canGet,
            geted
        }
    }

    public class RankReward {
        public int r1Numb = 0;
        public string r1Icon = string.Empty;

        public int r2Numb;
        public string r2Icon = string.Empty;
    }

    public class RewardRankItem {
        public int tIndex;
        public int bIndex;
        public RankReward reward = new RankReward();
        public string titleName = string.Empty;
    }
}
