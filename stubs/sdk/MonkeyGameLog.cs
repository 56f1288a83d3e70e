// Stand-in for the publisher SDK's MonkeyGameLog (price of the ad-free unlock, sent by the publisher's server): no server, so a plain price as it would send it.
namespace Assets.MonkeyScript
{
	public class MonkeyGameLog
	{
		// サーバーが送ってくる価格 (元). "0.00" は価格が届いていない状態
		public static string OfflineGamePrice = "6.00";
	}
}
