/*
 * SubForm is a multi-purpose overlay form whose look and behaviour are chosen by type_, such as a
 * message dialog, talk text, wait, save-progress display, main or system menu, save-data menu or a
 * default layer of several drawing passes. The constructors and static Make* factories set type_
 * and the per-type fields (text, buttons, wait, text layout). Init then fetches the app, canvas
 * and form-manager singletons and builds menus for some types. Draw reads those singletons, so
 * Init must run first; it works out a screen origin and _draw then renders the branch for type_.
 */
using System;
using java.lang;
using bririlin.unity.ui;

namespace form
{
	using bririlin.unity.form;
	using bririlin.unity.m3d4.util3d;
	using bririlin.unity.util;
	using main;
	using surface;
	using system.form;

	public partial class SubForm : MyFormBase
	{
		// SubForm の種類
		public const int TYPE_TALK = 0;
		public const int TYPE_DIALOG = 1;
		public const int TYPE_NO_MYMENU = 2;
		public const int TYPE_MAIN_MENU = 3;
		public const int TYPE_SYSTEM_MENU = 4;
		public const int TYPE_CONFIG = 5;
		public const int TYPE_MANUAL = 6;
		public const int TYPE_SAVE = 7;
		public const int TYPE_WAIT = 8;
		public const int TYPE_DEFAULT = 9;		//標準状態

		public const int TYPE_TEST = 10;
		public const int TYPE_TEST2 = 11;
		public const int TYPE_SAVE_MENU = 12;

		// メニュー
		private const int MENU_SYSTEM = 0;
		/// <summary>
		/// MENU_* values index MENU_STR, so the two lists must stay in the same order.
		/// </summary>
		private const int MENU_SAVE = 1;
		private const int MENU_CONFIG = 2;
		private const int MENU_TUTORIAL = 3;
		private const int MENU_RANKING = 4;
		private const int MENU_EXIT = 5;
		private const int MENU_INFO = 6;
		private const int MENU_CONTINUE = 7;
		private const int MENU_NEWGAME = 8;
		private const int MENU_DELETE = 9;
		private const int MENU_REMOADVE = 10;

		private int ZenkaiForm = -1;
		public int dialogId_ = -1;
		public int result_ = -1;

		/// <summary>
		/// Buttons are tab-separated; InitDialog splits this into the two labels はい and いいえ.
		/// </summary>
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";

		public int TSubMenuX;
		public int TSubMenuY;

		// GUI のタイトルの高さ
		public const int TITLE_HEIGHT = 16;

		private AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;
		int debugFukidashiId = 0;
		internal bool touchDragCamera_;
		internal bool touchBuildDrag_;
		internal Vector3D touchCameraSpeed_ = new Vector3D();
		internal Vector3D touchCameraDecimal_ = new Vector3D();
		internal FastVector touchCameraPoint_ = new FastVector();
		internal int TDragOn;
		internal int TDragStart;
		bririlin.unity.graphics.Offscreen miniMap;

		public int type_;
		private int scrollMaximum_;
		private int scrollValue_;
		public bool untilActiveHide_;		//メニューが無くなったら消える

		////////////////////////////////////

		// 選択項目
		private int select_;

		// 描画位置
		private int x_;
		private int y_;

		private int loopCounter_;
		private int frame_;
		private int frame2_;

		private TextLayout textLay_;

		private int[][] menus_;

		// 選択ボタンの文字列
		private String[] selectButtons_;

		public int value1_;

		// 文字列
		private String text_;

		private string[] textAry_;
		private int textIdx_;
		public int page_;
		private SubForm dialog_;

		private int saveState_;

		public int arg1_;

		public int arg2_;

		public int wait_;

		public long touchInvalidTime_;

		// エラー送出用
		public static int errorFunc_ = 0;

		/// <summary>
		/// One row per TYPE_* value in order, so a new type needs a new row. Init uses columns 0
		/// and 1 as indexes into AppData.softLabels_. Draw adds column 2 to y while the game form
		/// is the bottom form, and a value of 3 there also triggers the side-orientation shift.
		/// </summary>
		private static readonly int[][] configData_ = {
			new[] {0, 0, 13, 0}, // TYPE_TALK
			new[] {0, 3, 13, 0}, // TYPE_DIALOG
			new[] {0, 0, 13, 0}, // TYPE_NO_MYMENU
			new[] {7, 3, 3, 1}, // TYPE_MAIN_MENU
			new[] {11, 3, 3, 1}, // TYPE_SYSTEM_MENU
			new[] {0, 3, 13, 0}, // TYPE_CONFIG
			new[] {0, 3, 13, 0}, // TYPE_MANUAL
			new[] {0, 3, 13, 0}, // TYPE_SAVE
			new[] {0, 0, 13, 0}, // TYPE_WAIT
			new[] {0, 0, 13, 0}, // TYPE_DEFAULT
			new[] {0, 0, 13, 0}, // TYPE_TEST
			new[] {0, 0, 13, 0}, // TYPE_TEST2
			new[] {0, 3, 13, 0}, // TYPE_SAVE_MENU
		};

		// メニュー
		private static readonly string[] MENU_STR = {
            "ｼｽﾃﾑ", "セーブ", "設定変更", "遊び方", "Netﾗﾝｷﾝｸﾞ", "ｹﾞｰﾑ終了", "情報",
            "続きから", "最初から", "削除する",	"解锁广告"
		};


        //設定変更用定数
        internal static readonly int CONFIG_QUALITY = 0;
        internal static readonly int CONFIG_SPEED = 1;
        internal static readonly int CONFIG_BGM = 2;
        internal static readonly int CONFIG_SE = 3;
        internal static readonly int CONFIG_ORIENTATION = 4;
        /// <summary>
        /// CONFIG_NAMES, CONFIG_VALUE_NAMES, CONFIG_VALUES, CONFIG_VALUE_REVERSE and
        /// CONFIG_VALUE_MAX are parallel five-entry arrays indexed by the CONFIG_* constants above.
        /// </summary>
        internal static readonly string[] CONFIG_NAMES = {
            "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "画面回転"
        };
        internal static readonly string[][] CONFIG_VALUE_NAMES = {
            new[] { "描画優先", "速度優先" },       // CONFIG_QUALITY
            new[] { "高速", "普通" },               // CONFIG_SPEED
            new string[0],                          // CONFIG_BGM
            new string[0],                          // CONFIG_SE
            new[] { "自動", "固定" },               // CONFIG_ORIENTATION
        };
        internal static readonly int[] CONFIG_VALUES = {
            393216, 458752, 524288,
            589824, 720896
        };
        internal static readonly bool[] CONFIG_VALUE_REVERSE = {
            true, true, false, false, false
        };
        internal static readonly int[] CONFIG_VALUE_MAX = {
            2, 2, 6, 6, 2
        };

		/// <summary>
		/// Every constructor passes 4 to the base; _draw relies on a form id of 4 before it casts
		/// the top form to SubForm.
		/// </summary>
		public SubForm()
			: base(4)
		{
			untilActiveHide_ = true;
		}

		public SubForm(int type)
			: base(4)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
		}

		public SubForm(int type, int x, int y)
			: base(4)
		{
            type_ = type;
			x_ = x;
			y_ = y;
			select_ = 0;
			untilActiveHide_ = true;
		}

        public override String ToString()
        {
            return "SubForm:" + type_;
        }


		// 選択ボタンの文字列をセットする
		public void InitDialog(String text, String buttons)
		{
			x_ = 0;
			y_ = 0;
			select_ = 0;
			text_ = text;
			// An empty button string falls back to the single label 了解, so a dialog always has at
			// least that one button.
			if (StringEx.Length(buttons) == 0)
			{
				buttons = "了解";
			}
			// select_ indexes this array; _draw lays out and highlights one button per element.
			selectButtons_ = StringUtil.Split(buttons, "\t");
		}

		// SubForm のダイアログを作成する
		public static SubForm MakeDialog(String text, String buttons)
		{
			SubForm subForm = new SubForm();
			subForm.type_ = TYPE_DIALOG;
			subForm.InitDialog(text, buttons);
			return subForm;
		}

		// SubForm のダイアログを作成する
		public static SubForm MakeDialog(String text)
		{
			// Passing string.Empty yields the one-button 了解 dialog.
			SubForm subForm = MakeDialog(text, string.Empty);
			return subForm;
		}

		// SubForm のダイアログを作成する
		public static SubForm MakeDialog(String text, String buttons, int defaultSelect)
		{
			SubForm subForm = MakeDialog(text, buttons);
			// defaultSelect is not range-checked; if it is out of range, _draw highlights no
			// button.
			subForm.select_ = defaultSelect;
			return subForm;
		}

		// SubForm のダイアログを作成する
		// マイメニュー表示しない
		public static SubForm MakeNoMymenu(String text)
		{
			// The form is built as a yes/no dialog and then retyped, and _draw still gives it the
			// same window as TYPE_DIALOG.
			SubForm subForm = MakeDialog(text, BUTTONSTR_HAI_IIE);
			subForm.type_ = TYPE_NO_MYMENU;
			return subForm;
		}

		// SubForm を指定した時間待機する(移動先呼び出し待つ)
		public static SubForm MakeWait(int wait)
		{
			// While wait_ is above zero, _draw returns before drawing anything.
			SubForm subForm = new SubForm(TYPE_WAIT);
			subForm.wait_ = wait;
			return subForm;
		}

		// 会話フォーム作成
		public static SubForm MakeTalkForm(String text)
		{
			SubForm subForm = new SubForm();
			subForm.type_ = TYPE_TALK;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			// textAry_ keeps the tab-separated pages, while textLay_ below gets the whole text.
			subForm.textAry_ = StringUtil.Split(text, "\t");
			subForm.textIdx_ = 0;
			subForm.textLay_ = new TextLayout();
			subForm.textLay_.SetSize(172, 60);
			subForm.textLay_.SetSpeed(3000);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
			subForm.textLay_.SetLineSpace(4);
			subForm.textLay_.SetText(text);
			return subForm;
		}

		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			// formMan_ and apdat_ are first set here, and Draw dereferences both.
			canvas_.DecideKeyState();
			frame_ = 0;
			if (type_ == TYPE_MAIN_MENU)
			{
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				// For TYPE_SAVE_MENU the row is {0, 3, 13, 0}, so the soft labels become
				// softLabels_[0] and softLabels_[3].
				int t1 = configData_[type_][0];
				int t2 = configData_[type_][1];
				//セーブデータ削除用フォーム初期化
				SetSoftLabel(AppData.softLabels_[t1], AppData.softLabels_[t2]
						, null, null);

				AddMenu(MENU_CONTINUE, 1);
				AddMenu(MENU_NEWGAME, 1);
				AddMenu(MENU_DELETE, 1);
			}
			//セーブ中表示
			else if(type_ == TYPE_SAVE) {
				// The save display reuses the dialog layout with the default button, but _draw
				// shows buttons only once saveState_ is 2.
				InitDialog("ゲームセーブ中",String.Empty);
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			int x = x_;
			int y = y_;

			// Over the game screen, column 2 pushes the form down, by 13 for dialogs and 3 for the
			// two menus.
			if (ReferenceEquals(formMan_.GetForm(0), apdat_.frmGame_))
			{
				// ゲーム中はメイン画面の上にメニューが表示される
				y = (y + configData_[type_][2]);
			}
//上下部分が絶対的なサイズのため（タイトル分くらいをサイズ変更いれること）全体が縮尺した場合は下部が見えなくなる問題対策
			int wPosCorrection = 0;
			// On screens larger than 240 the 240-wide layout is centred. For example, at 480x320 x
			// grows by 120 and y by (320-240-12)/2 = 34.
			if(view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240) {
				// errorFunc_ is a static step marker. After a failure it holds the last checkpoint
				// that Draw reached.
				errorFunc_ = 1015;
				FormBase frm = formMan_.GetForm(0);
				int id = frm.GetId();
				errorFunc_ = 1020;
				// A menu over the form whose id is 2 is not centred.
				if(id == 2 && IsMenu()) {  //上下部分が直接カウントなのでマイメニューは専用のこと
					//必要高さをサイズからカウントする
					wPosCorrection = 1;   //マイナスした分を調整する
				} else {
					wPosCorrection = (3);  //加工素材下部余白確保
					x += ((view_.GetGameWidth() - 240) / 2);
  					y += ((view_.GetGameHeight() - 240 - 12) / 2);
				}
				errorFunc_ = 1030;
			}
			errorFunc_ = 1040;

			// Outside Android 3 platforms, side orientation lifts forms whose column 2 is 3 (main
			// and system menu) by 3 pixels.
			bool isAndroid3 = IApplication.GetProperty("Platform").IndexOf("Android 3") != -1;
			bool isSide = IApplication.GetCurrentApp().IsSide();
			if(!isAndroid3) {
				if((isSide && configData_[type_][2] == 3)) {
					y = (y - 3);
				}
			}
			errorFunc_ = 1070;
			FormBase frm2 = formMan_.GetTopForm();
			errorFunc_ = 1080;

			// _draw works in form-local coordinates, and the finally block resets the origin even
			// if _draw throws.
			g.SetOrigin(x, y);
			try
			{
				_draw(g);
			}
			finally
			{
				g.SetOrigin(0, 0);
				// For 500 ms after touchInvalidTime_ is set, touch areas added during this draw
				// are cleared again.
				if (touchInvalidTime_ != 0 && JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500)
				{
					GameView.GetInstance().ClearTouchComponent();
				}
			}
			if (GameDefines.ISGONEXT > 0)
			{
				ConnectForm.DrawConnect(g);
			}
		}

		private void _draw(Graphics g)
		{
			if (untilActiveHide_ || wait_ > 0)
			{
				return;
			}
			// メニューか自分のフォームではなく、このフォームに重なった別のフォームがない場合は描画しない
			if(!IsMenu() && !apdat_.IsTopForm(this)) {
				FormBase form = formMan_.GetTopForm();
				if(form.GetId() != 4) {
					return;
				}
				SubForm sf = (SubForm)form;
				if(!sf.IsMenu() && sf.type_ != type_) {
					return;
				}
			}

			Font font = g.GetFont(null);

			if (type_ == TYPE_DIALOG || type_ == TYPE_SAVE
					|| type_ == TYPE_NO_MYMENU)
			{
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				GameForm.DrawBox(g, 26, 90, 213, 148);
				//テキスト描画部分
				TextLayout.Draw(g, text_, 26, 105, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);

				if (type_ != TYPE_SAVE || saveState_ == 2)
				{
					// 最も大きい文字列の幅を計算する
					int maxWidth = 0;
					// All labels are measured so that every highlight uses the widest label's
					// width plus 2.
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						int width = font.StringWidth(selectButtons_[i]);
						if (maxWidth < width)
						{
							maxWidth = width;
						}
					}
					maxWidth += 2;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						// Buttons are centred on x = 120, 65 pixels apart. Two buttons land at 88
						// and 153, and three at 55, 120 and 185.
						int x = 120 - ((selectButtons_.Length - 1) * 65) / 2 + i * 65;
						if (i == select_)
						{
							g.SetColor(255, 177, 159);
							g.FillRect(x - maxWidth / 2 - 5, 154, maxWidth + 10, 14);
						}
						g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
						g.DrawString(selectButtons_[i], x, 155, 2);
						if (selectButtons_.Length == 1)
						{
							// A single button registers touch code 2 with no area. Several buttons
							// each register their rectangle with 131072 | i, so the low bits carry
							// the button index.
							GameView.AddTouch(2);
						}
						else
						{
							GameView.AddTouch(g, 2, x - maxWidth / 2 - 5, 154, maxWidth + 10, 14, 131072 | i);
						}
					}
				}
			}
            else if(type_ == TYPE_MAIN_MENU) {
                DrawMenu(g, 0);
			}
            else if(type_ == TYPE_SYSTEM_MENU) {
                DrawMenu(g, 1);
			}
            else if(type_ == TYPE_SAVE_MENU) {
                // A touch area of 2000x2000 with code 22 covers the whole screen behind the
                // save-data menu.
                GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 22);
				String[] menuStrTmp = {MENU_STR[MENU_CONTINUE], MENU_STR[MENU_NEWGAME], MENU_STR[MENU_DELETE]};

                DrawMenu(g, menuStrTmp, 150, 160, GameForm.StatusY);
			}
            else if(type_ == TYPE_DEFAULT) {
				_draw2(g);
				_draw3(g);
				_draw4(g);
				_draw5(g);
				_draw6(g);
				_draw7(g);
				_draw8(g);
				_draw9(g);

                // The current modes are copied into the Zenkai fields after the drawing passes, so
                // these fields hold the mode from the last default-layer draw.
                GameForm.ModeFormZenkai = GameForm.ModeForm;
                GameForm.MainModeZenkai = GameForm.MainMode;
            }
            else if(type_ == TYPE_WAIT) {
            }
		}
	}
}
