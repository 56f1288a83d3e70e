// Stand-in for the bririlin framework's IApplication (the maker's library, not served): the running
// application. The start (main.Main) derives from it and registers itself with SetCurrentApp.
// Screen size and orientation are plain values (no device here); the properties are fixed; the package name is the Lite build's.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class IApplication
	{
		private static IApplication current_;
		private static readonly Dictionary<string, string> properties_ = new Dictionary<string, string>
		{
			{ "Platform", "host" },
			{ "MIDlet-Jar-URL", "http://127.0.0.1/" },
		};

		protected int width_ = 480;
		protected int height_ = 800;
		private int orientation_;

		public static IApplication GetCurrentApp()
		{
			return current_;
		}

		protected static void SetCurrentApp(IApplication app)
		{
			current_ = app;
		}

		// 無い名前は空文字
		public static string GetProperty(string name)
		{
			string value;
			return properties_.TryGetValue(name, out value) ? value : string.Empty;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		// 0 = 縦, 1 = 横
		public int GetOrientation()
		{
			return orientation_;
		}

		// -1 = 端末の向きに合わせる (ここでは向きは変わらない)
		public void SetOrientation(int orientation)
		{
			if (orientation >= 0)
			{
				orientation_ = orientation;
			}
		}

		// 横画面でソフトキーが左右に出るか
		public bool IsSide()
		{
			return width_ > height_;
		}

		// Lite 版の名前: 正式版の名前に1文字足したもの (コードは最後の1文字を除いて正式版の名前にする)
		public string GetPackageName()
		{
			return "jp.bririlin." + bririlin.common.cfg.Config.APPLI_NAME + "l";
		}
	}
}
