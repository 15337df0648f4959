using Xunit;

namespace Seed.Tests
{
    public class ServerTests : IClassFixture<City>
    {
        // A request that has no answer written for it gets its <Name>Response from the message classes, with
        // the request's own values: the ranking of the type asked for opens, and the connecting veil closes.
        [Fact]
        public void GenericAnswerReachesTheRequestsHandler()
        {
            MsgRank.SendFindRankingByType(ranking.RankingType.ROLECOMBAT);

            Assert.True(Play.RunUntil(() => Play.Shown("Ranking")));
            Assert.True(RankMgr.Instance.rankTypeDic.ContainsKey((int)ranking.RankingType.ROLECOMBAT));
            Assert.False(Play.Shown("Connecting"));
        }
    }
}
