// Stand-in for the publisher SDK's ThirdPartyPlatform (sign-in and channel ids, not served here): plain sign-in, no SDK login.
namespace bririlin.unity.util
{
	public class ThirdPartyPlatform
	{
		// 配信チャンネル (ストアなし)
		public static string ChannelId = "0";
		public static string PayChannelID = "0";

		// SDK のログイン画面は使わない
		public static bool useSDKLogin = false;

		// ログインサーバーはないので何もしない
		public static void AtlanticLogin()
		{
		}
	}
}
