//==========================================================
/**
 * 移植版の設定と課金(広告解除)の状態.
 * 課金はされていない状態から始まる(広告あり・未購入・未ログイン).
 */
//==========================================================
public static class GameDefines
{
	/*[const] 配信元の製品番号*/
	public const int GAME_ID = 0;

	/*広告を表示するか(広告解除を購入すると false)*/
	public static bool ADMOB_ENABLE = true;
	/*広告解除を購入済みか*/
	public static bool PaySuccess_removeAD = false;

	/*購入手続きの段階(0:なし 1:確認 2:注文 3:注文待ち 4:支払待ち 5:完了)*/
	public static int ISGONEXT = 0;
	/*購入の結果(0:未確認 2:失敗)*/
	public static int IsBuy = 0;
	/*購入する商品*/
	public static string GoodsId;
	/*購入確認をもう一度送るか*/
	public static bool SENDPACKAGAIN = true;

	/*SDKのログインが終わったか(SDKのログインの知らせ)*/
	public static bool USERLOGINISFINISH { get { return bririlin.unity.util.ThirdPartyPlatform.IsLogin; } }
	/*SDKがスクリプトの使用を通知したか*/
	public static bool sdkHasTellUseMScript = false;
	/*終了時にSDKを呼ぶか*/
	public static bool B_NeedCallSDKQuit = false;
	/*セーブデータを外部へ書き出すか*/
	public static bool ISSaveOut = false;

	/*サイトのURL(起動時に設定)*/
	public static string URL_SITE;
	/*自社サイトボタンのURL*/
	public static string ButtonsURL_SeltSite = "http://127.0.0.1/";
	/*自社サイト情報(番号~有効~URL)*/
	public static string[] siteArr;

	/*QRコードボタンが押された*/
	public static bool canclickbutton = false;
	/*QRコード表示前の画面の向き*/
	public static int nowScreen = 0;
}
