// Stand-in for the game server's payment part: the recharge list's state (no package bought yet) and the orders
// the client creates before it pays (an order id and the package's diamonds from s_recharge_info). Nothing is
// ever paid here: the billing stand-in (AccountWeb) answers unpaid, so no pay result is pushed and nothing is granted.
using System;
using System.Collections.Generic;
using System.Threading;
using Seed;

static class PaymentReplies
{
	static int lastOrder;

	public static readonly Dictionary<int, Action<GameSession, byte[]>> replies = new Dictionary<int, Action<GameSession, byte[]>>
	{
		{ SysUtil.MsgIdSplice(Packages.Payment, Messages.PaymentShowList), (s, b) => s.Send(Packages.Payment, Messages.PaymentShowListResponse, new payment.ShowListResponse()) },
		{ SysUtil.MsgIdSplice(Packages.Payment, Messages.PaymentCreateOrder), CreateOrder },
	};

	// A package that s_recharge_info lacks is refused.
	static void CreateOrder(GameSession session, byte[] body)
	{
		payment.CreateOrder request = SysUtil.DeserializeProtobuf<payment.CreateOrder>(body);
		List<Dictionary<string, object>> rows = Tables.Rows("SELECT diamond FROM s_recharge_info WHERE id = @p", request.buy_id);
		if (rows.Count == 0)
			session.Refuse(lib.LogicError.Payment_CreateOrder_Not_Find_Data);
		else
			session.Send(Packages.Payment, Messages.PaymentCreateOrderResponse, new payment.CreateOrderResponse
			{
				order_id = "order" + Interlocked.Increment(ref lastOrder), diamond = Tables.Int(rows[0]["diamond"]), sign = request.sign,
			});
	}
}
