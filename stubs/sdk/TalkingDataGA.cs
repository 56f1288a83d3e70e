// Stand-in for the publisher SDK's TalkingDataGA bridge (analytics, ads, SDK login and quit dialog): no ads are shown, analytics do nothing, Login signs in at once.
public class TalkingDataGA
{
	// 広告は出していないので閉じるものもない
	public static void AndroidADClose()
	{
	}

	// SDK のログイン画面はないので、すぐにログインが終わったと知らせる
	public static void Login()
	{
		bririlin.unity.util.ThirdPartyPlatform.IsLogin = true;
	}

	// SDK の終了ダイアログはない
	public static void DoSDKCallQuit()
	{
	}
}
