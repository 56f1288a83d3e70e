// Stand-in for kfw's MainPanel (the maker's name-entry panel, not served): a modal text panel over the
// canvas. Show prints its title and text. While it is open the keys go to it: OK enters the text (the initial
// text or what Type put in, the host's type command, cut to the maximum length), a soft key cancels (null).
// The handler gets the result, as the panel would when it closes.
namespace kfw.panel
{
	public class MainPanel
	{
		public delegate void ResultHandler(string text);

		private readonly string title_;
		private string text_;
		private readonly int maxLength_;
		private bririlin.unity.ui.Canvas canvas_;
		private ResultHandler handler_;

		public MainPanel(string title, string text, int maxLength)
		{
			title_ = title;
			text_ = text ?? string.Empty;
			maxLength_ = maxLength;
		}

		public void Show(bririlin.unity.ui.Canvas canvas, ResultHandler handler)
		{
			canvas_ = canvas;
			handler_ = handler;
			canvas_.panel_ = this;
			System.Console.WriteLine("MainPanel: " + title_ + ": " + text_);
		}

		// 開いているパネルに文字を打ち込む (画面のキーボードの代わり)
		public static void Type(string text)
		{
			bririlin.unity.ui.Canvas.GetInstance().panel_.text_ = text;
		}

		internal void Close(bool enter)
		{
			canvas_.panel_ = null;
			string text = null;
			if (enter)
			{
				text = text_.Length > maxLength_ ? text_.Substring(0, maxLength_) : text_;
			}
			handler_(text);
		}
	}
}
