namespace main
{
	using IApplication = bririlin.unity.ui.IApplication;
	using Sound = bririlin.unity.ui.Sound;

	//==========================================================
	/**
	 * アプリケーション(起動するクラス).
	 */
	//==========================================================
	public class Main : IApplication
	{
		/*QRコードを表示する*/
		public static bool QRCode = false;

		/**
		 * 起動: AppData を作り、起動フォームを出す.
		 */
		public Main()
		{
			SetCurrentApp(this);
			AppData apdat = AppData.GetInstance();
			FormManager.GetInstance().Push(apdat.frmBoot_);
		}

		/**
		 * ジングルを設定する (音は AppData.PlayJingle が PlaySe で鳴らす. ここで覚えた値を使う所はないので何もしない).
		 * @param wait ジングルの長さ(フレーム)
		 */
		public static void SetJingle(Sound sound, int wait)
		{
		}
	}
}
