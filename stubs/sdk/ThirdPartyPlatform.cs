// Stand-in for the publisher SDK's ThirdPartyPlatform (sign-in and channel ids, not served here): plain sign-in, no SDK login;
// AtlanticLogin signs in at once, as the SDK's callback would report it (IsLogin, read as GameDefines.USERLOGINISFINISH).
namespace bririlin.unity.util
{
	public class ThirdPartyPlatform
	{
		// 配信チャンネル (ストアなし)
		public static string ChannelId = "0";
		public static string PayChannelID = "0";

		// SDK のログイン画面は使わない
		public static bool useSDKLogin = false;

		// ログインが終わったか (SDK のログインの知らせ)
		public static bool IsLogin = false;

		// ログインサーバーはないので、すぐにログインが終わったと知らせる
		public static void AtlanticLogin()
		{
			IsLogin = true;
		}
	}
}
