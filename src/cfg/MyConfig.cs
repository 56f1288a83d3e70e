/*
 * Builds every server URL from the one fixed SERVER address and ignores jarUrl. Until Init runs,
 * the URL fields and GetSiteURL give null.
 */
namespace cfg
{
	//==========================================================
	/**
	 * アプリ固有の設定(URL).
	 * サーバーはすべて 127.0.0.1.
	 */
	//==========================================================
	public static class MyConfig
	{
		private const string SERVER = "http://127.0.0.1/";

		/*自社サイト情報の取得*/
		public static string URL_GETSELFSITE;
		/*自社サイトボタンのクリック通知*/
		public static string URL_SITECLICK;

		private static string urlSite_;

		/**
		 * 初期化.
		 * @param jarUrl 配布元のURL(サーバーは 127.0.0.1 なので使わない)
		 */
		public static void Init(string jarUrl)
		{
			urlSite_ = SERVER;
			// Each URL ends in ? so that query parameters can follow.
			URL_GETSELFSITE = SERVER + "getselfsite.php?";
			URL_SITECLICK = SERVER + "siteclick.php?";
		}

		public static string GetSiteURL()
		{
			return urlSite_;
		}
	}
}
