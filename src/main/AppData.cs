/*
 * Central shared state and helpers for the game: ID constants, default values for the system save
 * and the per-town save, the resource managers, and the small utilities the forms call.
 * GetInstance builds one AppData and runs Init once. Init prepares the canvas, config, record
 * store, storage, encryption key and asset security, then creates the boot, title and game forms.
 * Save and load go through two Property objects. sysSave_ holds record RSSYS_SYSSAVE of RS_SYSTEM,
 * and save_ holds the current town's record. GameForm's static serialize and deserialize calls
 * fill or read the binary slot of each Property.
 */
using form;
using java.io;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.secure;
using System;

namespace main
{
	public class AppData
	{
		/// <summary>
		/// Stored as the first system-save int (defSysSaveI_[SYSSAVEI_VER]) and sent as "&amp;ver="
		/// on every CGI URL built below.
		/// </summary>
		public const int APPLI_VERSION = 110;

		public static readonly int[] APPLI_VERSION_RESOURCE = new int[1];

		//**********************************************************
		//環境構築データ
		//**********************************************************

		//==========================================================
		/**
		 * 定数
		 **/
		//==========================================================
		/*[const] 定数*/
		public const int REGIST_WAIT = 8;

		//**********************************************************
		//公開データ
		//**********************************************************

		//==========================================================
		/**
		 * フォーム
		 */
		//==========================================================

		/*[const] フォームID*/
		public const int FORMID_BOOT = 0;
		/// <summary>
		/// Form IDs are compared with FormBase.GetId(); RemoveAllMenuForms relies on FORMID_SUB to
		/// find SubForm instances.
		/// </summary>
		public const int FORMID_TITLE = 1;
		public const int FORMID_GAME = 2;
		public const int FORMID_RANK = 3;
		public const int FORMID_SUB = 4;
		public const int FORMID_DEBUG = 5;
		public const int FORMID_PRINT = 6;

		/*[none] フォーム*/
		public form.BootForm frmBoot_ = null;
		public TitleForm frmTitle_ = null;
		public GameForm frmGame_ = null;

		//==========================================================
		/**
		 * リソース
		 */
		//==========================================================

		/*[const] リソースID*/
		public const int RES_XLS = 0;
		public const int RES_COM = 1;
		public const int RES_TITLE = 2;
		public const int RES_GAME = 3;
		public const int RES_SOUND = 4;
		/// <summary>
		/// RES_END counts the resource IDs 0 to 4 and equals the length of strDatFileName_, which
		/// is indexed by these RES_ constants.
		/// </summary>
		public const int RES_END = 5;

		/*[static] リソースネーム*/
		public static string[] strDatFileName_ = {"xls", "com", "title", "game", "sound"};

		/*[none] リソースマネージャ */
		public ResourceManager resCom_ = null;
		public ResourceManager resGame_ = null;
		public ResourceManager resComTouch_ = null;
		public ResourceManager resBill_ = null;
		public ResourceManager resBird_ = null;
		public ResourceManager resBody_ = null;
		public ResourceManager resBodyOp_ = null;
		public ResourceManager resEvent_ = null;
		public ResourceManager resFace_ = null;
		public ResourceManager resMap_ = null;
		public ResourceManager resOther_ = null;
		public ResourceManager resSeason_ = null;
		public ResourceManager resTitle_ = null;
		public ResourceManager resSound_ = null;

		public string[] manualTexts_ = null;

		//==========================================================
		/**
		 * レコードストア
		 */
		//==========================================================

		/*[const] レコードストアファイル*/
		public const int RS_SYSTEM = 0;
		/// <summary>
		/// RSFILENAMESS below is indexed first by RS_SYSTEM or RS_RESOURCE, then by the matching
		/// RSSYS_ or RSRES_ constant. For example, RSFILENAMESS[RS_SYSTEM][RSSYS_AUTO2] is "auto2".
		/// Init hands the RS_RESOURCE row to RecordStore.SetResourceFiles.
		/// </summary>
		public const int RS_RESOURCE = 1;

		/*[const] システムレコードストア*/
		public const int RSSYS_SYSSAVE = 0;
		/// <summary>
		/// Manual saves use records SAVE1 and SAVE2 and auto saves use AUTO1 and AUTO2. SaveGame
		/// and LoadGame pick one by adding currentSaveSlot_ to SAVE1 or AUTO1, so slot 0 and slot 1
		/// are the only values that land on a record of the same kind.
		/// </summary>
		public const int RSSYS_SAVE1 = 1;
		public const int RSSYS_SAVE2 = 2;
		public const int RSSYS_AUTO1 = 3;
		public const int RSSYS_AUTO2 = 4;

		/*[const] リソースレコードストア*/
		public const int RSRES_XLS = 0;
		public const int RSRES_COM = 1;
		public const int RSRES_TITLE = 2;
		public const int RSRES_GAME = 3;
		public const int RSRES_SOUND = 4;
		
		/*[static] レコードストアファイル名*/
		public static readonly string[][] RSFILENAMESS = {
			new string[] {"system", "save1", "save2", "auto1", "auto2"},
			new string[] {"xls", "com", "title", "game", "sound"}
		};
				
		//==========================================================
		/**
		 * リソース別定数
		 */
		//==========================================================

		/*[const] COM.xlsxの定数*/
		public const int RESCOM_SEB_BARW = 0;
		public const int RESCOM_SEB_FINGER_L = 1;
		public const int RESCOM_SEB_FINGER_R = 2;
		public const int RESCOM_SEB_NUM1 = 3;
		public const int RESCOM_SEB_SAVELOAD = 4;
		public static object RESCOM_SEB_NUM18{ get; internal set; }
		public static int RESCOM_SEB_PUSH{ get; internal set; }

		/*[const] game.xlsxの定数*/
		public const int RESGAME_SEB_TREE = 0;
		public const int RESGAME_SEB_BRIRILIN = 1;

		/*[const] comtouch.xlsxの定数*/
		public const int RESCOMTOUCH_SEB_TOUCH_SCR_BAR = 0;
		public const int RESCOMTOUCH_SEB_TOUCH_SCR_ARW = 1;
		public const int RESCOMTOUCH_SEB_TOUCH_ARROW = 2;

		/*[const] sound.xlsの定数*/
		public const int RESSOUND_SND_BGM00 = 0;
		public const int RESSOUND_SND_BGM01 = 1;
		public const int RESSOUND_SND_BGM02 = 2;
		public const int RESSOUND_SND_SE00 = 3;
		public const int RESSOUND_SND_SE01 = 4;
		public const int RESSOUND_SND_SE02 = 5;
		public const int RESSOUND_SND_SE03 = 6;
		public const int RESSOUND_SND_SE04 = 7;
		public const int RESSOUND_SND_SE05 = 8;
		public const int RESSOUND_SND_SE06 = 9;
		public const int RESSOUND_SND_SE07 = 10;
		public const int RESSOUND_SND_SE08 = 11;
		public const int RESSOUND_SND_SE09 = 12;
		public const int RESSOUND_SND_SE10 = 13;

		/*[static] サウンド別定数*/
		public static readonly int[] BGM = {RESSOUND_SND_BGM00, RESSOUND_SND_BGM01, RESSOUND_SND_BGM02};
		/// <summary>
		/// PlayBgm scans the BGM array to stop any other track before starting a new one. The SE
		/// array groups the effect indices in the same way; both hold indices into resSound_.sound.
		/// </summary>
		public static readonly int[] SE = {RESSOUND_SND_SE00, RESSOUND_SND_SE01, RESSOUND_SND_SE02, 
			RESSOUND_SND_SE03, RESSOUND_SND_SE04, RESSOUND_SND_SE05, RESSOUND_SND_SE06, RESSOUND_SND_SE07, 
			RESSOUND_SND_SE08, RESSOUND_SND_SE09, RESSOUND_SND_SE10};
		
		//==========================================================
		/**
		 * ソフトキー
		 */
		//==========================================================

		/*[const] ソフトキーID*/
		public const int SOFT_NONE = 0;
		public const int SOFT_KETTEI = 1;
		public const int SOFT_SYURYOU = 2;
		public const int SOFT_MODORU = 3;
		public const int SOFT_HAI = 4;
		public const int SOFT_IIE = 5;
		public const int SOFT_KAKUNIN = 6;
		public const int SOFT_SAVE = 7;
		public const int SOFT_MENU = 8;
		public const int SOFT_MY = 9;
		public const int SOFT_HIGH_RANK = 10;
		public static int SOFT_PASSWORD{ get; internal set; }
		public const int SOFT_SITE = 11;
		/// <summary>
		/// softLabels_ below is indexed by the SOFT_ IDs 0 to 11, so SOFT_SITE (11) is its last
		/// entry. IsPushSoftLabel compares these strings with the text currently shown on the left
		/// and right soft keys.
		/// </summary>
		public static int SOFT_RENAME{ get; internal set; }

		/*[static] ソフトキーラベル*/
		public static readonly string[] softLabels_ = {"", "決定", "終了", "戻る", "はい", "いいえ", "確認", "ｾｰﾌﾞ", "ﾒﾆｭｰ", "自分", "上位", "ｻｲﾄ"};

		//==========================================================
		/**
		 * システムセーブ番号
		 */
		//==========================================================

		/*[static] プロパティ*/
		public static readonly Property[] defSysSaveP_ = new Property[0];

		/*[static] Int変数*/
		public const int SYSSAVEP_END = 0;
		public const int SYSSAVEI_VER = 0;
		public const int SYSSAVEI_FLAG = 1;
		public const int SYSSAVEI_BGM_LEVEL = 2;
		public const int SYSSAVEI_SE_LEVEL = 3;
		public const int SYSSAVEI_REGIST_WAIT = 4;
		public const int SYSSAVEI_SAVE_EXIST = 5;
		public const int SYSSAVEI_SAVE1_DATE = 6;
		public const int SYSSAVEI_SAVE2_DATE = 7;
		public const int SYSSAVEI_AUTO1_DATE = 8;
		public const int SYSSAVEI_AUTO2_DATE = 9;
		public const int SYSSAVEI_CURRENT_SAVE = 10;
		public const int SYSSAVEI_OPEN_HIGHSPEED = 11;
		public const int SYSSAVEI_SCREEN_ORIENTATION = 12;
		public const int SYSSAVEI_CURRENCY = 13;
		public const int SYSSAVEI_PADMODE = 14;
		public const int SYSSAVEI_END = 15;
		/// <summary>
		/// defSysSaveI_ below holds 16 values, for indices 0 to 15. In order they are: version,
		/// flag 0, BGM and SE levels 3, regist wait 0, save-exist 0, four save dates -1 (no save
		/// yet), current slot 0, high-speed 0, orientation -1, currency 0, pad mode 1, and index
		/// 15, which SYSSAVEI_CLOSEAD starts at.
		/// </summary>
		public static int SYSSAVEI_CLOSEAD = 15;

		/*[static] Int変数*/
		public static readonly int[] defSysSaveI_ = {
			APPLI_VERSION, 0x00, 3, 3, 0, 0, -1, -1, -1, -1, 0, 0, -1, 0, 1, 0};

		/*[const] フラグ*/
		public const int SYSSAVE_FLAG_RES_DOWNLOADED = 0x01;

		/*[static] Long変数*/
		public static readonly long[] defSysSaveL_ = {
			0,
			0,
			0,
			0
		};

		/*[const] Long変数*/
		public const int SYSSAVEL_HIGHSCORE = 0;
		public const int SYSSAVEL_NET_HIGHSCORE = 1;
		public const int SYSSAVEL_MONEY_HIGHSCORE = 2;
		public const int SYSSAVEL_MONEY_NET_HIGHSCORE = 3;
		/// <summary>
		/// defSysSaveL_ holds one zero for each of the four SYSSAVEL_ indices, so every high score
		/// starts at 0.
		/// </summary>
		public const int SYSSAVEL_END = 4;

		/*[static] String変数*/
		public static readonly string[] defSysSaveS_ = {
			"記録がありません",
			"記録がありません",
			"江戸村1",
			"江戸村2",
			"103",
			"104",
			"じどう江戸1",
			"じどう江戸2",
			"105",
			"106",
			string.Empty
		};

		/*[const] String変数*/
		public const int SYSSAVES_HIGHSCORE_NAME = 0;
		public const int SYSSAVES_MONEY_HIGHSCORE_NAME = 1;
		public const int SYSSAVES_SAVE1_NAME = 2;
		public const int SYSSAVES_SAVE2_NAME = 3;
		public const int SYSSAVES_SAVE1_MONEY = 4;
		public const int SYSSAVES_SAVE2_MONEY = 5;
		public const int SYSSAVES_AUTO1_NAME = 6;
		public const int SYSSAVES_AUTO2_NAME = 7;
		public const int SYSSAVES_AUTO1_MONEY = 8;
		public const int SYSSAVES_AUTO2_MONEY = 9;
		public const int SYSSAVES_ERROR = 10;
		/// <summary>
		/// defSysSaveS_ has one entry for each index 0 to 10 here. SaveGame writes the SAVE or AUTO
		/// name and money strings through the same base-plus-slot arithmetic used for the records.
		/// </summary>
		public const int SYSSAVES_END = 11;

		/*[static] バイナリ*/
		public static readonly byte[][] defSysSaveB_ = JTool.MakeArray<byte[][]>(1, 0);

		/*[const] バイナリ*/
		public const int SYSSAVEB_DATA = 0;
		public const int SYSSAVEB_END = 1;
		public const int SYSSAVEB_CM_ICON = 2;

		//==========================================================
		/**
		 * セーブ
		 */
		//==========================================================

		/*[static] プロパティ*/
		public static readonly Property[] defSaveP_ = new Property[0];

		/*[const] プロパティ*/
		public const int SAVEP_END = 0;
		public const int SAVEI_SAVEDATA_VERSION = 0;
		public const int SAVEI_GAME_SPEED = 1;
		public const int SAVEI_QUALITY = 2;
		public const int SAVEI_QUALITY2 = 3;
		public const int SAVEI_COMMENT_ROAD = 4;
		public const int SAVEI_COMMENT_KENTIKU = 5;
		public const int SAVEI_COMMENT_SCROLL = 6;
		public const int SAVEI_YEAR = 7;
		public const int SAVEI_MONTH = 8;
		public const int SAVEI_WEEK = 9;
		/// <summary>
		/// defSaveI_ gives these ten indices their starting values: quality and quality2 start at
		/// 1, and year, month and week start at 3. SaveGame overwrites the date fields from
		/// GameForm.TimeDay on every save.
		/// </summary>
		public const int SAVEI_END = 10;

		/*[static] Int変数*/
		public static readonly int[] defSaveI_ = {
			0,
			0,
			1
			, 1,
			0,
			0,
			0,
			3,
			3,
			3
		};

		/*[none] Int変数*/
		public static int SAVEI_TICKET{ get; internal set; }

		/*[const] Long変数*/
		public const int SAVEL_MONEY = 0;
		/// <summary>
		/// defSaveL_ starts a new town with 500000 in SAVEL_MONEY; NewGame compares that value with
		/// the stored high score.
		/// </summary>
		public const int SAVEL_END = 1;

		/*[static] Long変数*/
		public static readonly long[] defSaveL_ = {
			500000L
		};

		/*[const] String変数*/
		public const int SAVES_NAME = 0;
		public const int SAVES_END = 1;

		/*[static] String変数*/
		public static readonly string[] defSaveS_ = {
			string.Empty
		};

		/*[static] バイナリ*/
		public static readonly byte[][] defSaveB_ = JTool.MakeArray<byte[][]>(1, 0);

		/*[const] バイナリ*/
		public const int SAVEB_GAMEDATA = 0;
		/// <summary>
		/// currentSaveSlot_ below is set by LoadGame and read by SaveGame. It is an offset, so
		/// SaveGame writes to the slot the player last loaded.
		/// </summary>
		public const int SAVEB_END = 1;

		/*セーブ番号*/
		public static int currentSaveSlot_;

		/*セーブ番号種類*/
		public static int currentSaveType_;

		//==========================================================
		/**
		 * とりあえず
		 */
		//==========================================================

		/* ゲーム定数*/
		public const int ENDING_YEAR = 15;
		public const int FILL_MARGIN_W = 4;
		public const int FILL_MARGIN_H = 1;

		//=========================================================
		/**
		 * システムセーブデータ
		 */
		//=========================================================
		public Property sysSave_ = null;

		//=========================================================
		/**
		 * セーブデータ
		 */
		//=========================================================
		public Property save_ = null;

		/// <summary>
		/// 課金を買ったら
		/// </summary>
		public static string BuyGameorderID = string.Empty;
		/// <summary>
		/// Any nonzero value marks the ad-removal purchase as done.
		/// </summary>
		public static XInt m_IsPaySuccess_removeAD = 0;
		/// <summary>
		/// Returns false while the purchase flag is 0. Otherwise it turns off
		/// GameDefines.ADMOB_ENABLE as a side effect before returning true, so calling it is also
		/// what disables ads.
		/// </summary>
		public static bool Success_removeAD()
		{
			if (m_IsPaySuccess_removeAD == 0)
			{
				return false;
			}
			GameDefines.ADMOB_ENABLE = false;
			return true;
		}
		//=========================================================
		/**
		 * プラットフォーム
		 */
		//=========================================================
		public string platform_;

		//=========================================================
		/**
		 * 背景シーンにアルファ透過を使用するかどうか
		 */
		//=========================================================
		public bool transparentEnable_;

		/// <summary>
		/// Holds the single instance created on the first call to GetInstance.
		/// </summary>
		private static AppData instance_ = null;
		public int[] addrSC_ = new int[5];
		/// <summary>
		///  Current canvas
		/// </summary>
		private static Canvas canvas_ = null;

		public static bool b_isClickToPurchase = false;
		
		/// <summary>
		/// Lazy creation: Init runs inside the first call only, so Canvas, Config and RecordStore
		/// must be usable at that moment. Later calls return the same object without initialising
		/// again.
		/// </summary>
		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
				instance_.Init();
			}
			return instance_;
		}

	    /// <summary>
	    /// The order matters: config and record store come before Storage and the encryption key,
	    /// the key is set before RecordStore.PreferencesToFile, and the forms are created last,
	    /// after SurfaceManager.Setup.
	    /// </summary>
	    private void Init()
	    {
	        canvas_ = Canvas.GetInstance();
	        this.platform_ = Config.GetPlatform();

	        this.transparentEnable_ = true;
	        // Platforms whose identifier begins with "L" get transparentEnable_ false, so
	        // background scenes skip alpha transparency there.
	        if (this.platform_.StartsWith("L"))
	        {
	            this.transparentEnable_ = false;
	        }


	        //	最初にコンフィグ読み込み.
	        cfg.MyConfig.Init(IApplication.GetProperty("MIDlet-Jar-URL"));

			// Any failure while setting up or creating the record store is only logged, so Init
			// carries on with the remaining steps.
			try {
				if (!RecordStore.Setup()) {
					RecordStore.CreateRecordStore();
					MonkeyForBanhao.IsCreateRecordStoreOK = true;
				}
			} catch (System.Exception e) {
				Log.Info(e);
			}

	        RecordStore.SetResourceFiles(RSFILENAMESS[1]);

	        Storage.Setup(2, 8, "welmelia/" + Config.APPLI_NAME);
	        int[] intArr = new int[] {
	            0, 0, 0, 0
	        };
	        // Packs the int array into bytes, low byte first: byte i is bits (i % 4) * 8 to (i %
	        // 4) * 8 + 7 of intArr[i / 4]. For a hypothetical int 0x0A0B0C0D this gives 0D, 0C,
	        // 0B, 0A. Four ints give a 16-byte key.
	        byte[] b_keys = new byte[intArr.Length * 4];
	        for (int i = 0; i < b_keys.Length; i++)
	        {
	            b_keys[i] = (byte)(intArr[i / 4] >> (i % 4) * 8 & 0xFF);
	        }

	        Encrypter.SetEncryptionKey(b_keys);
	        RecordStore.PreferencesToFile();

	        // A debug build without PTW calls SetSecurity with null; every other build passes the
	        // 32-entry long table below.
	        if (Config.DEBUG && !Config.PTW)
	        {
	            AssetReader.SetSecurity(null, true);
	        }
	        else
	        {
	            long[] numArr = new long[] {
	                0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L,
	                0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L,
	                0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L,
	                0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L
	            };
	            
	            AssetReader.SetSecurity(numArr, true);
	        }
	      
	        Log.Info("サーフェイスの初期化_開始");
	        SurfaceManager.Setup();
	        Log.Info("サーフェイスの初期化_完了");
	        try
	        {
	            // The same setup-or-create step runs again after the surfaces exist. Here its
	            // exception is logged only when Config.PRINT is set.
	            if (!RecordStore.Setup())
	            {
	                RecordStore.CreateRecordStore();
	                MonkeyForBanhao.IsCreateRecordStoreOK = true;
	            }
	        }
	        catch (System.Exception e)
	        {
	            if (Config.PRINT)
	            {
	                Log.Info(e);
	            }
	        }
	        Log.Info("レコードストアを初期化しました");
	        this.frmBoot_ = new BootForm();
	        this.frmTitle_ = new TitleForm();
	        this.frmGame_ = new GameForm();
	        // Attaches a RecordStoreResume listener to the record store as the last step of Init.
	        RecordStore.SetListener(new RecordStoreResume());
	    }
		#region PHP

		/// <summary>
		/// Builds URL_DATA + optional "dir/" + file + ".dat"; a null dir drops the folder part. For
		/// example, dir "map" and file "a1" give URL_DATA + "map/a1.dat". Returns every array that
		/// Http.Connect yields.
		/// </summary>
		public byte[][] PhpDlFile(String dir, String file)
		{
			String url = Config.URL_DATA + (dir != null ? dir + "/" : "") + file + ".dat";
			return Http.Connect(url, null, false, true);
		}
		/// <summary>
		// PHP - Download file, single.
		/// </summary>
		/// <returns>The dl file2.</returns>
		/// <param name="dir">Dir.</param>
		/// <param name="file">File.</param>
		public byte[] PhpDlFile2(String dir, String file)
		{
			String url = Config.URL_DATA + (dir != null ? dir + "/" : "") + file + ".dat";
			// Returns only element 0 of the Http.Connect result.
			return Http.Connect(url, null, false, false)[0];
		}

		public byte[] CgiRegist(String cm, String r)
		{
			String url = CgiRegistURL(cm, r);
			return Http.Connect(url, null, true);
		}

		public String CgiRegistURL(String cm, String r)
		{
			// MakeQuery drops a null parameter entirely, so the URL has only the keys that were
			// given. Values are inserted exactly as passed.
			cm = MakeQuery("&cm=", cm);
			r = MakeQuery("&r=", r);
			return Config.URL_REGIST + "&ver=" + APPLI_VERSION + cm + r;
		}

		public byte[] CgiRegistScore(String m, String s, String r)
		{
			String url = CgiRegistScoreURL(m, s, r);
			return Http.Connect(url, null, false);
		}

		public String CgiRegistScoreURL(String m, String s, String r)
		{
			// For example, m = "7", s = null and r = "x" give URL_REGIST_SCORE +
			// "&ver=110&m=7&r=x".
			m = MakeQuery("&m=", m);
			s = MakeQuery("&s=", s);
			r = MakeQuery("&r=", r);
			return Config.URL_REGIST_SCORE + "&ver=" + APPLI_VERSION + m + s + r;
		}

		public byte[] CgiGetScore(String m)
		{
			String url = CgiGetScoreURL(m);
			return Http.Connect(url, null, false);
		}

		public String CgiGetScoreURL(String m)
		{
			m = MakeQuery("&m=", m);
			return Config.URL_GET_SCORE + "&ver=" + APPLI_VERSION + m;
		}

		public byte[] CgiRanking(String m, String r, String p)
		{
			String url = CgiRankingURL(m, r, p);
			return Http.Connect(url, null, false);
		}

		public String CgiRankingURL(String m, String r, String p)
		{
			// For example, CgiRankingURL("5", null, "2") yields URL_RANKING + "&ver=110&m=5&p=2".
			m = MakeQuery("&m=", m);
			r = MakeQuery("&r=", r);
			p = MakeQuery("&p=", p);
			return Config.URL_RANKING + "&ver=" + APPLI_VERSION + m + r + p;
		}

		public static String MakeQuery(String query, String param)
		{
			// Only null is skipped; an empty string still produces the bare key, such as "&r=".
			if (param == null)
			{
				return "";
			}
			else
			{
				return query + param;
			}
		}

		#endregion

		#region Value checker

		/// <summary>
		/// The min test runs after the max test, so min wins when min &gt; max. For example,
		/// Clamp(5, 10, 3) first becomes 3 and then 10.
		/// </summary>
		public static int Clamp(int val, int min, int max)
		{
			if (val > max) val = max;
			if (val < min) val = min;
			return val;
		}

		public static float Clamp(float val, float min, float max)
		{
			if (val > max) val = max;
			if (val < min) val = min;
			return val;
		}

		public static long Clamp(long val, long min, long max)
		{
			if (val > max) val = max;
			if (val < min) val = min;
			return val;
		}

		public static int ClampMin(int val, int min)
		{
			if (val < min) return min;
			return val;
		}

		public static int ClampMax(int val, int max)
		{
			if (val > max) return max;
			return val;
		}

		public static long ClampMin(long val, long min)
		{
			if (val < min) return min;
			return val;
		}

		public static long ClampMax(long val, long max)
		{
			if (val > max) return max;
			return val;
		}

		/// <summary>
		/// Returns v1 when the values are equal, as Min returns v2 on a tie; for equal ints the
		/// result is the same.
		/// </summary>
		public static int Max(int v1, int v2)
		{
			if (v1 < v2) return v2;
			return v1;
		}

		public static int Min(int v1, int v2)
		{
			if (v1 < v2) return v1;
			return v2;
		}

		#endregion

		public String GetHttpErrorText()
		{
			// This default message is returned whenever Http.GetErrorText() reports null.
			String errtxt = "通信を許可し電波状況\nを確認して下さい";
			if (Http.GetErrorText() != null)
			{
				errtxt = Http.GetErrorText();
			}
			return errtxt;
		}

		//==========================================================
		/**
		 * システムセーブデータ
		 */
		//==========================================================
		public void InitSystemSaveData()
		{
			// Rebuilds sysSave_ from the default arrays, which discards any system values held in
			// memory.
			this.sysSave_ = new Property(AppData.defSysSaveP_, AppData.defSysSaveI_, AppData.defSysSaveL_, AppData.defSysSaveS_, AppData.defSysSaveB_);

			// With Config.MUTE_SE on a platform whose identifier starts with "ap", the SE level
			// default becomes 0.
			if (Config.MUTE_SE && platform_.StartsWith("ap"))
			{
				this.sysSave_.ints[SYSSAVEI_SE_LEVEL] = 0;
			}
		}

		//==========================================================
		/**
		 * システムセーブデータ操作
		 */
		//==========================================================
		public bool LoadSystem()
		{
			RecordStore rs = null;
			ByteArrayInputStream bais = null;
			try
			{
				Log.Info("loadSystem_開始");
				rs = RecordStore.OpenRecordStore(RS_SYSTEM);
				Log.Info("loadSystem_rs.getNumRecords()=" + rs.GetNumRecords());
				// An empty system store returns false without touching sysSave_; the finally block
				// still closes the store.
				if (rs.GetNumRecords() == 0)
					return false;
				Log.Info("loadSystem_データの読み込み準備");
				byte[] buf = RecordStore.ReadRecord(RS_SYSTEM, RSSYS_SYSSAVE);
				// sysSave_ is reset to defaults before Load, so it must not be used by other code
				// in the middle of this call. Exceptions from reading or deserialising reach the
				// caller, because there is no catch.
				this.InitSystemSaveData();
				this.sysSave_.Load(buf);
				Log.Info("loadSystem_プロパティに収納");
				// The system Property carries GameForm's system state as a blob in
				// bins[SYSSAVEB_DATA]; Deserialize_sys reads it back into GameForm.
				bais = new ByteArrayInputStream(sysSave_.bins[SYSSAVEB_DATA]);
				Log.Info("loadSystem_変数へ格納");
				GameForm.Deserialize_sys(bais);
				bais.Close();
				Log.Info("loadSystem_格納成功");
			}
			finally
			{
				if (rs != null)
					rs.CloseRecordStore();
				rs = null;
			}
			return true;
		}

		public void SaveSystem()
		{
			RecordStore rs = null;
			ByteArrayOutputStream baos = null;
			try
			{
				baos = new ByteArrayOutputStream();
				// GameForm's system state is serialised into the binary slot first, so the record
				// written next holds it together with the ints, longs and strings.
				GameForm.Serialize_sys(baos);
				sysSave_.bins[SYSSAVEB_DATA] = baos.ToByteArray();
				baos.Close();
				Log.Info("saveSystem_準備完了");
				rs = RecordStore.OpenRecordStore(RS_SYSTEM);
				rs.WriteRecord(RSSYS_SYSSAVE, sysSave_.ToByteArray());
				Log.Info("saveSystem_保存成功");
			}
			finally
			{
				if (rs != null)
					rs.CloseRecordStore();
				rs = null;
			}
		}

		//==========================================================
		/**
		 * セーブデータ操作
		 */
		//==========================================================
		public bool NewGame(String name)
		{
			StreamingData sd = StreamingData.GetInstance();

			// 禁止文字チェック
			if (sd.CheckIfHaveBanWord(name))
			{
				return false;
			}

			// The new save_ starts from the defaults, with 500000 money. If that beats the stored
			// high score, the town name becomes the high-score holder at once; for example, a
			// stored high score of 300000 is replaced.
			this.save_ = new Property(AppData.defSaveP_, AppData.defSaveI_, AppData.defSaveL_, AppData.defSaveS_, AppData.defSaveB_);
			this.save_.strs[SAVES_NAME] = name;
			if (this.save_.lngs[SAVEL_MONEY] > this.sysSave_.lngs[SYSSAVEL_HIGHSCORE])
			{
				this.sysSave_.strs[SYSSAVES_HIGHSCORE_NAME] = this.save_.strs[SAVES_NAME];
				this.sysSave_.lngs[SYSSAVEL_HIGHSCORE] = this.save_.lngs[SAVEL_MONEY];
			}
			// Every successful new game resets the stored screen orientation to 0.
			this.sysSave_.ints[SYSSAVEI_SCREEN_ORIENTATION] = 0;
			return true;
		}

		public void SaveGame()
		{
			this.SaveGame(false);
		}

		public void SaveGame(bool auto)
		{
			RecordStore rs = null;
			ByteArrayOutputStream baos = null;
			try
			{
				this.save_.ints[SAVEI_SAVEDATA_VERSION] = 1;
				baos = new ByteArrayOutputStream();
				GameForm.Serialize(baos);
				this.save_.bins[SAVEB_GAMEDATA] = baos.ToByteArray();
				baos.Close();
				// Turns the day counter into a date, with 4 weeks per month and 48 per year. For
				// example, TimeDay 53 gives year 53/48+1 = 2, month (53/4)%12+1 = 2 and week
				// 53%4+1 = 2.
				this.save_.ints[AppData.SAVEI_YEAR] = GameForm.TimeDay / 48 + 1;
				this.save_.ints[AppData.SAVEI_MONTH] = GameForm.TimeDay / 4 % 12 + 1;
				this.save_.ints[AppData.SAVEI_WEEK] = GameForm.TimeDay % 4 + 1;
				this.save_.lngs[SAVEL_MONEY] = GameForm.Shikin;
				this.save_.strs[SAVES_NAME] = GameForm.TownName;
				rs = RecordStore.OpenRecordStore(RS_SYSTEM);
				// auto picks the AUTO1 or SAVE1 base, and the slot is added to it. Slot 1 of a
				// manual save writes record RSSYS_SAVE2.
				rs.WriteRecord((!auto ? RSSYS_SAVE1 : RSSYS_AUTO1) + currentSaveSlot_, this.save_.ToByteArray());
				// The date is packed as year*10000 + month*100 + week. The example above stores
				// 20202, and the -1 default means no save exists in that slot.
				this.sysSave_.ints[(!auto ? SYSSAVEI_SAVE1_DATE : SYSSAVEI_AUTO1_DATE) + currentSaveSlot_] = save_.ints[SAVEI_YEAR] * 100 * 100 +
					save_.ints[SAVEI_MONTH] * 100 + save_.ints[SAVEI_WEEK];
				this.sysSave_.strs[(!auto ? SYSSAVES_SAVE1_MONEY : SYSSAVES_AUTO1_MONEY) + currentSaveSlot_] = JString.ValueOf(save_.lngs[SAVEL_MONEY]);
				this.sysSave_.strs[(!auto ? SYSSAVES_SAVE1_NAME : SYSSAVES_AUTO1_NAME) + currentSaveSlot_] = save_.strs[SAVES_NAME];
				if (GameDefines.ISSaveOut)
				{
					MonkeyData.SaveDataToAndroidExternDir(this.save_.ToByteArray());
				}
				// SaveSystem runs last, so the date, money and name written into sysSave_ for the
				// slot above reach storage in the same call.
				this.SaveSystem();
			}
			finally
			{
				if (baos != null)
					baos.Close();
				baos = null;
				if (rs != null)
					rs.CloseRecordStore();
				rs = null;
			}
		}

		public void LoadGame(int slot)
		{
			this.LoadGame(slot, false);
		}

		public void LoadGame(int slot, bool auto)
		{
			RecordStore rs = null;
			ByteArrayInputStream bais = null;
			// The chosen slot is recorded and the system save is written before the game record is
			// read, so the slot choice is stored even if the read then fails.
			currentSaveSlot_ = slot;
			this.sysSave_.ints[SYSSAVEI_CURRENT_SAVE] = slot;
			this.SaveSystem();
			try
			{
				rs = RecordStore.OpenRecordStore(RS_SYSTEM);
				byte[] buf = RecordStore.ReadRecord(RS_SYSTEM, (!auto ? RSSYS_SAVE1 : RSSYS_AUTO1) + currentSaveSlot_);
				// A fresh default Property takes the loaded bytes. GameForm.Deserialize then
				// restores the game from bins[SAVEB_GAMEDATA].
				this.save_ = new Property(AppData.defSaveP_, AppData.defSaveI_, AppData.defSaveL_, AppData.defSaveS_, AppData.defSaveB_);
				this.save_.Load(buf);
				bais = new ByteArrayInputStream(this.save_.bins[SAVEB_GAMEDATA]);
				GameForm.Deserialize(bais);
				bais.Close();
				// Linear filtering is on only when SAVEI_QUALITY2 is exactly 1.
				AppData.canvas_.SetLinearFilterEnable(this.save_.ints[SAVEI_QUALITY2] == 1);
			}
			finally
			{
				if (bais != null)
					bais.Close();
				bais = null;
				if (rs != null)
					rs.CloseRecordStore();
				rs = null;
			}
		}


		//==========================================================
		/**
		 * ソフトキー操作
		 */
		//==========================================================
		public bool IsPushSoftLabel(int softlabel)
		{
			// Passes 0 as the extra key, which is still tested by CheckKeyPulse.
			return this.IsPushSoftLabel(softlabel, 0);
		}

		public bool IsPushSoftLabel(int softlabel, int key)
		{
			String label1 = canvas_.GetSoftLabelL();
			String label2 = canvas_.GetSoftLabelR();

			// A press counts when the left soft key (pulse bit 0x200000) shows this ID's label, or
			// the right one (0x400000) does, or the extra key pulses on its own. softlabel must be
			// a valid index into softLabels_.
			if ((label1.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(0x200000)) || 
				canvas_.CheckKeyPulse(key))
			{
				return true;
			}
			else if ((label2.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(0x400000)) || 
				canvas_.CheckKeyPulse(key))
			{
				return true;
			}

			return false;
		}

		//==========================================================
		/**
		 * 背景ウィンドウ
		 */
		//==========================================================
		public void DrawWindow(Graphics g, int width, int height, int top, String title)
		{
			this.DrawWindow(g, width, height, top, title, 120);
		}

		/// <summary>
		/// Both DrawWindow overloads end up calling GameForm.DrawWindow with the first five
		/// arguments.
		/// </summary>
		public void DrawWindow(Graphics g, int width, int height, int top, String title, int center)
		{
			GameForm.DrawWindow(g, width, height, top, title);
		}

		//==========================================================
		/**
		 * グラフィック描画
		 */
		//==========================================================
		public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
		{
			this.DrawBox(g, BoxX1, BoxY1, BoxX2, BoxY2, 0);
		}

		/// <summary>
		/// Both DrawBox overloads end up calling GameForm.DrawBox with the four corner values.
		/// </summary>
		public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2, int head)
		{
			GameForm.DrawBox(g, BoxX1, BoxY1, BoxX2, BoxY2);
		}

		//==========================================================
		/**
		 * 数値表示
		 */
		//==========================================================
		public static String CommaSeparate(long value)
		{
			bool minus = value < 0;
			if (minus)
			{
				value = -value;
			}
			String sVal = value + String.Empty;
			String rep = "";
			int count = 0;

			// Walks the digits from right to left and puts a comma before each new group of three.
			// For example, -1234567 becomes "1,234,567" and then "-1,234,567".
			for (int i = StringEx.Length(sVal) - 1; i >= 0; i--)
			{
				if (((count > 0) & (count % 3) == 0))
				{
					rep = ',' + rep;
				}
				rep = StringEx.CharAt(sVal, i) + rep;
				count++;
			}
			if (minus)
			{
				rep = "-" + rep;
			}
			return rep;
		}

		/// <summary>
		/// Random instance.
		/// </summary>
		private static JRandom random_ = new JRandom();
		public static int Random(int n)
		{
			// The remainder is made non-negative with Abs, so the result lies from 0 to n-1 for
			// positive n.
			return JMath.Abs(random_.NextInt() % n);
		}


		public void PlayBgm(int bgm)
		{
			// A track that already reports state 2 is left alone. Otherwise every BGM track in
			// state 2 is stopped before the new track plays, so at most one of them is in that
			// state afterwards.
			if (resSound_.sound[bgm].GetState() == 2)
			{
				return;
			}
			int i;
			for (i = 0; i < BGM.Length; i++)
			{
				if (resSound_.sound[BGM[i]].GetState() == 2)
				{
					resSound_.sound[BGM[i]].Stop();
				}
			}
			SoundPlayer sp = SoundPlayer.GetInstance();
			sp.Play(resSound_.sound[bgm]);
		}

		public void PlaySe(int se)
		{
			SoundPlayer sp = SoundPlayer.GetInstance();
			if (resSound_.sound[se] != null)
			{
				// An effect starts only from state 3 or 0; in any other state the call is ignored,
				// and a null sound entry is skipped.
				if (resSound_.sound[se].GetState() == 3
					|| resSound_.sound[se].GetState() == 0)
				{
					sp.Play(resSound_.sound[se]);
				}
			}
		}

		public void PlayJingle(int jingle)
		{
			// Registers the sound with Main.SetJingle using 20, then plays it through PlaySe,
			// which applies the same state rules.
			Main.SetJingle(resSound_.sound[jingle], 20);
			this.PlaySe(jingle);
		}

		public long AddMoney(Int32 add)
		{
			// Index 0 here means SAVEL_MONEY in save_, and SYSSAVEL_HIGHSCORE and
			// SYSSAVES_HIGHSCORE_NAME in sysSave_. A new total above the high score updates the
			// holder's name and the amount; nothing is saved until SaveSystem runs.
			this.save_.lngs[0] += add;
			if (this.save_.lngs[0] > this.sysSave_.lngs[0])
			{
				this.sysSave_.strs[0] = this.save_.strs[0];
				this.sysSave_.lngs[0] = this.save_.lngs[0];
			}
			return this.save_.lngs[0];
		}

		public long SubMoney(Int32 sub)
		{
			// No floor is applied, so money can go negative, and the high score is never touched
			// here.
			this.save_.lngs[0] -= sub;
			return this.save_.lngs[0];
		}

		public bool IsTopForm(FormBase formBase)
		{
			FormManager formMgr = FormManager.GetInstance();
			// Compares references, so only this exact form instance counts as top.
			return formBase == formMgr.GetTopForm();
		}

		public bool RemoveAllMenuForms()
		{
			FormManager formMgr = FormManager.GetInstance();
			int len = formMgr.GetFormsNum();
			// Walks from the top index down, so popping a form does not shift the indices still to
			// be visited. Only SubForms whose IsMenu() is true are removed, and the result is
			// always true.
			for (int i = (len - 1); 0 <= i; i--)
			{
				FormBase f = formMgr.GetForm(i);
				if (f.GetId() == FORMID_SUB)
				{
					SubForm mf = (SubForm)f;
					if (mf.IsMenu())
					{
						formMgr.Pop(mf);
					}
				}
			}
			return true;
		}

		public void ResourceReDownload()
		{
			// Clearing the downloaded bit and emptying the resource store go together. SaveSystem
			// in the finally block stores the cleared flag even if removing the records throws.
			this.sysSave_.ints[SYSSAVEI_FLAG] = BitUtil.Off(this.sysSave_.ints[SYSSAVEI_FLAG], SYSSAVE_FLAG_RES_DOWNLOADED);
			RecordStore rs = null;
			try
			{
				rs = RecordStore.OpenRecordStore(RS_RESOURCE);
				rs.RemoveAllRecord();
			}
			finally
			{
				if (rs != null)
				{
					try
					{
						rs.CloseRecordStore();
					}
					catch (System.Exception)
					{
					}
				}
				rs = null;
				this.SaveSystem();
			}
		}
		//==========================================================
		/**
		 * ガベージコレクタ呼び出し
		 */
		//==========================================================
		public static void Gc()
		{
			// Requests a collection, yields, then sleeps 100 ms; an exception from Sleep is
			// swallowed.
			JSystem.Gc();
			JThread.Yield();
			try
			{
				JThread.Sleep(100L);
			}
			catch (System.Exception)
			{
			}
		}


		public void DrawNumImage(Graphics g, int seb, long value, int x, int y)
		{
			DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, 0, 1);
		}

		public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding)
		{
			DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, padding, 1);
		}

		public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding, int anchor)
		{
			DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, padding, anchor);
		}

		public void DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y)
		{
			DrawNumImage(g, seb, header, value, footer, x, y, 0, 1);
		}

		public void DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y, int padding)
		{
			DrawNumImage(g, seb, header, value, footer, x, y, padding, 1);
		}

		public void DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y, int padding, int anchor)
		{
			// Frame (0, 0) of the number Seb gives the cell size: width spr[4] and height spr[5].
			// Every character occupies w + padding pixels.
			int[] spr = resCom_.seb[seb].GetSprite(0, 0);
			int w = spr[4];
			int h = spr[5];

			bool minus = (value < 0);
			if (value < 0)
			{
				value *= -1;
			}
			long digits = 1;
			long base_ = 1;
			long sum = value;
			// Counts the digits and the largest power of ten. For example, 4096 gives digits 4 and
			// base_ 1000, and 0 gives 1 digit.
			while (sum / 10 > 0)
			{
				sum /= 10;
				base_ *= 10;
				digits++;
			}


			//check total length.
			long length = digits + StringEx.Length(header) + StringEx.Length(footer);
			if (minus)
			{
				length++;
			}
			// Total width is characters * (w + padding) - padding, where characters are the
			// header, the sign, the digits and the footer. Anchor bit 2 centres on x and bit 4
			// right-aligns; bit 32 centres on y and bit 64 bottom-aligns. The default anchor 1
			// sets none of these bits, so x and y stay at the top-left.
			length = length * (w + padding) - padding;

			if ((anchor & 2) != 0)
			{
				x -= (int)length / 2;
			}
			else if ((anchor & 4) != 0)
			{
				x -= (int)length;
			}

			if ((anchor & 32) != 0)
			{
				y -= h / 2;
			}
			else if ((anchor & 64) != 0)
			{
				y -= h;
			}

			for (int i = 0; i < StringEx.Length(header); i++)
			{
				char c = StringEx.CharAt(header, i);
				if (c != ' ')
				{
					// Header and footer characters select frame c - '0', so only the frames shown
					// in the sheet can be drawn. A space draws nothing but still advances the
					// cursor.
					resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, c - '0');
				}

				x += w + padding;
			}

			if (minus)
			{
				// The sign uses frame 45 when the sheet has more than 45 frames; otherwise it
				// draws a text "-" in white offset by one pixel, then in black.
				if (45 < resCom_.seb[seb].GetMaxFrame())
                {
                    resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, 45);
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString("-", x + 1, y + 1, 17);
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					g.DrawString("-", x, y, 17);
				}
					x += w + padding;
			}

			sum = value;
			for (int i = 0; i < digits; i++)
			{
				// Takes the leading digit from sum / base_ each pass. 4096 draws frames 4, 0, 9
				// and 6.
				resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, (int)(sum / base_));
				sum %= base_;
				base_ /= 10;
				x += w + padding;
			}

			for (int i = 0; i < StringEx.Length(footer); i++)
			{
				char c = StringEx.CharAt(footer, i);
				if (c != ' ')
				{
					resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, c - '0');
				}

				x += w + padding;
			}
		}

		public int DrawNumImage(Graphics g, int seb, string value, int x, int y)
		{
			// Anchor 17 sets none of bits 2, 4, 32 or 64, so the string is drawn from x and y as
			// its top-left.
			return DrawNumImage(g, seb, value, x, y, 0, 17);
		}

		public int DrawNumImage(Graphics g, int seb, string value, int x, int y, int padding)
		{
			return DrawNumImage(g, seb, value, x, y, padding, 17);
		}

		public int DrawNumImage(Graphics g, int seb, string value, int x, int y, int padding, int anchor)
		{
			int[] spr = resCom_.seb[seb].GetSprite(0, 0);
			int w = spr[4];
			int h = spr[5];

			// Same width rule as the long version, and the value is returned so callers can place
			// what follows. An empty string returns -padding.
			int length = StringEx.Length(value) * (w + padding) - padding;
			if ((anchor & 2) != 0)
			{
				x -= length / 2;
			}
			else if ((anchor & 4) != 0)
			{
				x -= length;
			}

			if ((anchor & 32) != 0)
			{
				y -= h / 2;
			}
			else if ((anchor & 64) != 0)
			{
				y -= h;
			}

			for (int i = 0; i < StringEx.Length(value); i++)
			{
				char c = StringEx.CharAt(value, i);
				if (c != ' ')
				{
					resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, c - '0');
				}

				x += w + padding;
			}

			return length;
		}

		//
		// 指定領域をpadding間隔で分割してindex目の座標を返す
		//
		int[] getEvenlyDivisionArea_tmp_ = new int[2];
		public int[] GetEvenlyDivisionArea(int left, int right, int padding, int index, int max)
		{
			// Splits the span into max equal cells separated by padding. For example, left 0,
			// right 100, padding 5 and max 3 give width (100-10)/3 = 30, and index 1 gives [35,
			// 65].
			int width = (right - left - padding * (max - 1)) / max;
			getEvenlyDivisionArea_tmp_[0] = left + index * (width + padding);
			getEvenlyDivisionArea_tmp_[1] = left + index * (width + padding) + width;
			// Returns the same two-element array on every call, so a caller must copy the values
			// before calling again.
			return getEvenlyDivisionArea_tmp_;
		}




		public void DrawSebScale(Graphics g, int x, int y, Seb seb, int frame, int width, int height)
		{
			ResourceManager mgr = seb.GetManager();
			int[][] sprites = seb.GetSprites(frame);
			// Each sprite row gives the image index (spr[1], negative rows skipped), the source x
			// and y (spr[2], spr[3]), the source size (spr[4], spr[5]) and the offset (spr[6],
			// spr[7]). A width or height of -1 keeps the sprite's own size.
			foreach (int[] spr in sprites)
			{
				if (spr[1] < 0)
				{
					continue;
				}
				int w = width;
				int h = height;

				if (w == -1)
				{
					w = spr[4];
				}
				if (h == -1)
				{
					h = spr[5];
				}
				Image img = mgr.img[spr[1]];
				g.DrawScaledImage(img,
					x + spr[6], y + spr[7],
					w, h,
					spr[2], spr[3],
					spr[4], spr[5]);
			}
		}

		public void DrawSebScale(Graphics g, int x, int y, int width, int height, Seb seb, int frame, int sx, int sy, int swidth, int sheight)
		{
			ResourceManager mgr = seb.GetManager();
			int[][] sprites = seb.GetSprites(frame);
			foreach (int[] spr in sprites)
			{
				if (spr[1] < 0)
				{
					continue;
				}
				// Any argument passed as -1 falls back to the sprite's own value, so a caller can
				// override only the destination size, only the source rectangle, or both.
				int w = (width != -1) ? width : spr[4];
				int h = (height != -1) ? height : spr[5];
				int cx = (sx != -1) ? sx : spr[2];
				int cy = (sy != -1) ? sy : spr[3];
				int cw = (swidth != -1) ? swidth : spr[4];
				int ch = (sheight != -1) ? sheight : spr[5];

				Image img = mgr.img[spr[1]];
				g.DrawScaledImage(img,
					x + spr[6], y + spr[7],
					w, h,
					cx, cy,
					cw, ch);
			}
		}

		public void DrawSebScale(Graphics g, int x, int y, int width, int height, Seb seb, int frame, int line, int sx, int sy, int swidth, int sheight)
		{
			ResourceManager mgr = seb.GetManager();
			int[][] sprites = seb.GetSprites(frame);

			// Draws the single sprite line picked by frame and line instead of every line in the
			// frame.
			int[] spr = seb.GetSprite(frame, line);
			if (spr[1] < 0)
			{
				return;
			}
			int w = (width != -1) ? width : spr[4];
			int h = (height != -1) ? height : spr[5];
			int cx = (sx != -1) ? sx : spr[2];
			int cy = (sy != -1) ? sy : spr[3];
			int cw = (swidth != -1) ? swidth : spr[4];
			int ch = (sheight != -1) ? sheight : spr[5];

			Image img = mgr.img[spr[1]];
			g.DrawScaledImage(img,
				x + spr[6], y + spr[7],
				w, h,
				cx, cy,
				cw, ch);
		}

		/// <summary>
		/// --------------------------------ポリゴン判定
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="aPoint"></param>
		/// <returns></returns>
		public bool CheckPointInPolygon(int x, int y, int[][] aPoint)
		{
			// Nonzero winding test, which needs at least one point. For each edge, with the last
			// point wrapping to point 0, that straddles the horizontal line through y, a crossing
			// at or right of x adds +1 or -1 by direction. For the square
			// (0,0),(10,0),(10,10),(0,10) and the point (5,5), only the edge from (10,0) to
			// (10,10) counts, giving iCn = 1, so the result is true.
			int iCn = 0;
			//外判定のため初始为0
			//多边形的第0个点存储到pStart数组
			int[] pStart = aPoint[0];
			//x坐标比较是否为小，下面就是迭代，然后将多边形的最后一个点存储到pEnd数组
			bool xStart = (x <= pStart[0]);
			bool yStart = (y <= pStart[1]);

			for (int i = 1; i < aPoint.Length + 1; i++)
			{
				int[] pEnd = aPoint[(i % aPoint.Length)];
				bool xEnd = (x <= pEnd[0]);
				bool yEnd = (y <= pEnd[1]);

				do
				{
					if (yStart != yEnd)
					{
						do
						{
							// When both ends lie on the same side of x, no intersection is needed:
							// the edge counts only if both ends are at or right of x.
							if (xStart == xEnd)
							{
								if (xStart)
									iCn += (!yStart ? 1 : -1);
								break;
							}
							// The ends lie on opposite sides of x, so the edge's x at height y is
							// found by linear interpolation with integer division and compared
							// with the point.
							if (x <= (pStart[0] +
								((pEnd[0] - pStart[0]) * (y - pStart[1])) / (pEnd[1] - pStart[1])))
							{
								iCn += (!yStart ? 1 : -1);
							}

						} while (false);
					}
					// The end point becomes the start of the next edge; the do/while(false) blocks
					// exist only so that break can leave early.
					pStart = pEnd;
					xStart = xEnd;
					yStart = yEnd;
				} while (false);
			}
			//点判定 x,y的点在多边形里面返回真，否则返回假
			return (0 != iCn);
		}
	}//end of class AppData
}
