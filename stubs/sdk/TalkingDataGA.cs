// Stand-in for the publisher SDK's TalkingDataGA bridge (analytics, ads, SDK login and quit dialog): no ads are shown, analytics do nothing.
public class TalkingDataGA
{
	// 広告は出していないので閉じるものもない
	public static void AndroidADClose()
	{
	}

	// SDK のログイン画面はない
	public static void Login()
	{
	}

	// SDK の終了ダイアログはない
	public static void DoSDKCallQuit()
	{
	}
}
