// Stand-in for the publisher SDK's CYReceiver (answers from the payment server): no payment server here, so nothing is ever paid.
public class CYReceiver
{
	// 支払い失敗の知らせ (NetSender が立てる)
	public static bool PayFailed = false;

	// 注文番号は届かない
	public bool IfGetOrderFinish(string goodsId, out string orderId)
	{
		orderId = string.Empty;
		return false;
	}

	// 支払いは完了しない
	public bool IfPayOrderFinish(string orderId)
	{
		return false;
	}
}
