// Stand-in for the bririlin framework's Config (the maker's library, not served): the build settings of
// 大江戸タウンズ. Every server URL points at 127.0.0.1, where no licence server runs, so the
// registration (認証) at boot is refused. REGIST_ENABLE stays true; TRIAL_VERSION stays true (Lite).
namespace bririlin.common.cfg
{
	public class Config
	{
		public const string APPLI_NAME = "ooedo";

		// 0: i-appli (ScratchPad), 1: レコードストア
		public const int APPLI_TYPE = 1;

		// 認証は必須
		public const bool REGIST_ENABLE = true;

		// Lite版 (テストだけが変更する)
		public static bool TRIAL_VERSION = true;

		// デバッグビルドではない (テストだけが変更する)
		public static bool DEBUG = false;

		public const bool DEBUG_CMD = false;
		public const bool PTW = false;
		public const bool MUTE_SE = false;

		// ログ出力
		public static bool PRINT = false;

		public const string URL_DATA = "http://127.0.0.1/ooedo/data/";
		public const string URL_REGIST = "http://127.0.0.1/ooedo/regist.php?a=ooedo";
		public const string URL_REGIST_SCORE = "http://127.0.0.1/ooedo/regist_score.php?a=ooedo";
		public const string URL_GET_SCORE = "http://127.0.0.1/ooedo/get_score.php?a=ooedo";
		public const string URL_RANKING = "http://127.0.0.1/ooedo/ranking.php?a=ooedo";
		public const string URL_VERSIONUP = "http://127.0.0.1/ooedo/versionup.html";

		// Unity のプラットフォーム名 (AppData は "L" で始まると背景の透過をやめる)
		public static string GetPlatform()
		{
			if (System.OperatingSystem.IsWindows())
				return "WindowsPlayer";
			if (System.OperatingSystem.IsMacOS())
				return "OSXPlayer";
			return "LinuxPlayer";
		}
	}
}
