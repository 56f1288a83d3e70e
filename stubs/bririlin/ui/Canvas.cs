// Stand-in for the bririlin framework's Canvas (the maker's library, not served): the key state of the
// screen. A host sets the keys held (SetKeypadState) and the form stack latches them once a frame
// (UpdateKeyState); the forms read state, pulse (newly pressed) and repeat. Touch buttons press keys
// through KeyClick. Soft-key labels are kept as text. OpenBrowser/VersionUp print the URL.
namespace bririlin.unity.ui
{
	public class Canvas
	{
		// キーコード (i-appli の並び: 0-9 = 数字, 10 = *, 11 = #, 16- = 方向, 決定, ソフトキー)
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_OK = 1 << 20;
		public const int KEY_SOFT_1 = 1 << 21;
		public const int KEY_SOFT_2 = 1 << 22;
		// 決定 / 戻る (コードでは KEY_A が決定キー、KEY_B がソフトキー2の「戻る」と同じ働き)
		public const int KEY_A = KEY_OK;
		public const int KEY_B = KEY_SOFT_2;

		private static Canvas instance_;

		private readonly Graphics graphics_ = new Graphics();
		private readonly ScreenSurface surface_ = new ScreenSurface();

		private int next_;      // ホストが押しているキー
		private int click_;     // KeyClick で押されたキー (次のフレームで1回)
		private int state_;
		private int pulse_;
		private int repeat_;
		private int prev_;
		private int decided_;   // DecideKeyState の時に押されていたキー (離すまで無視)
		private readonly int[] hold_ = new int[32];
		private int repeatInterval_ = 10;
		private int doubleInterval_ = 4;

		private string softLabelL_ = string.Empty;
		private string softLabelR_ = string.Empty;
		private bool linearFilter_;
		internal kfw.panel.MainPanel panel_;

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		public static void OpenBrowser(string url)
		{
			System.Console.WriteLine("OpenBrowser: " + url);
		}

		public static void VersionUp(string url)
		{
			System.Console.WriteLine("VersionUp: " + url);
		}

		public Graphics BeginPaint()
		{
			return graphics_;
		}

		public Graphics GetGraphicsInstance()
		{
			return graphics_;
		}

		public ScreenSurface GetSurfaceManager()
		{
			return surface_;
		}

		// ホスト用: 次のフレームから押されているキー (ビットの和)
		public void SetKeypadState(int keys)
		{
			next_ = keys;
		}

		// 1フレームに1回 (フォームの Update の前): 押されているキーを確定する
		public void UpdateKeyState()
		{
			int held = next_;
			decided_ &= held;
			held &= ~decided_;
			int pulse = held & ~prev_;
			int repeat = pulse;
			for (int i = 0; i < hold_.Length; i++)
			{
				if ((held & (1 << i)) == 0)
				{
					hold_[i] = 0;
					continue;
				}
				hold_[i]++;
				// 押し続けると repeatInterval 後から doubleInterval ごとにリピート
				int over = hold_[i] - 1 - repeatInterval_;
				if (over >= 0 && over % System.Math.Max(doubleInterval_, 1) == 0)
				{
					repeat |= 1 << i;
				}
			}
			prev_ = held;
			state_ = held | click_;
			pulse_ = pulse | click_;
			repeat_ = repeat | click_;
			click_ = 0;

			if (panel_ != null)
			{
				// 名前入力パネルが開いている間はキーはパネルへ
				if ((pulse_ & KEY_OK) != 0)
				{
					panel_.Close(true);
				}
				else if ((pulse_ & (KEY_SOFT_1 | KEY_SOFT_2)) != 0)
				{
					panel_.Close(false);
				}
				state_ = pulse_ = repeat_ = 0;
			}
		}

		public void DecideKeyState()
		{
			decided_ |= prev_;
			prev_ = 0;
			state_ = pulse_ = repeat_ = 0;
		}

		public void ClearKeyBuffer()
		{
			pulse_ = repeat_ = 0;
			click_ = 0;
		}

		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		public bool CheckKeyState(int key)
		{
			return (state_ & key) != 0;
		}

		public bool CheckKeyPulse(int key)
		{
			return (pulse_ & key) != 0;
		}

		public bool CheckKeyRepeat(int key)
		{
			return (repeat_ & key) != 0;
		}

		public int GetKeypadState()
		{
			return state_;
		}

		// タッチのボタンがキーを押す (次のフレームで押されたことになる)
		public void KeyClick(int key)
		{
			click_ |= key;
		}

		public void SetSoftLabel(string left, string right, Image leftIcon, Image rightIcon)
		{
			softLabelL_ = left ?? string.Empty;
			softLabelR_ = right ?? string.Empty;
		}

		// ソフトキー表示を描き直す (このスタンドインには描くものがない)
		public void UpdateSoftLabel()
		{
		}

		public string GetSoftLabelL()
		{
			return softLabelL_;
		}

		public string GetSoftLabelR()
		{
			return softLabelR_;
		}

		public void SetBackground(int color)
		{
		}

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}

		public bool IsLinearFilterEnable()
		{
			return linearFilter_;
		}
	}
}
