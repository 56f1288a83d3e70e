// Stand-in for the publisher SDK's MonkeyGameLog (price of the ad-free unlock, sent by the publisher's server): no server, so no price.
namespace Assets.MonkeyScript
{
	public class MonkeyGameLog
	{
		// サーバーから価格が届いていない状態
		public static string OfflineGamePrice = "0.00";
	}
}
