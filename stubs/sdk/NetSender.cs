// Stand-in for the publisher SDK's NetSender (requests to the payment server): no payment server here, so every order fails.
public class NetSender
{
	public static readonly NetSender Instance = new NetSender();

	// 注文を送れないので、支払い失敗として知らせる
	public void RequestPayAddOrder(string goodsId, string payChannelId, string channelId)
	{
		CYReceiver.PayFailed = true;
	}

	// 購入済みかの問い合わせ: 送り先がないので何もしない
	public void SendGetPayIsBuy()
	{
	}
}
