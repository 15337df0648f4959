/*
 * Sends a ranking lookup for an integer type cast to ranking.RankingType, without the connecting
 * state the other senders start.
 */
namespace Seed
{
	internal class MsgChart
	{
		public MsgChart()
		{
		}

		public static void SendFindRankingByType(int type)
		{
			ranking.FindRankingByType findRankingByType = new ranking.FindRankingByType();
			findRankingByType.type = (ranking.RankingType)type;
			byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(findRankingByType);
			// 19 and 0 are passed to MsgIdSplice, and no StartConnect precedes the send.
			NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(19, 0), byteFromProtoBuf);
			App.game.netMgr.SendMsg(netMsg);
			Debuger.Log("SendFindRankingByType");
		}

		public static void ResponseFindRankingByType(NetMsg msg)
		{
		}
	}
}
