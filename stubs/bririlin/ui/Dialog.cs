// Stand-in for the bririlin framework's Dialog (a native modal dialog; the maker's library, not served):
// there is no one to answer it here, so Show prints it and answers at once: OK for a dialog without
// buttons set, otherwise cancel (no purchase or other choice is ever made for the player), unless the player
// has given the answer for the next dialog with buttons (answer_: the host's answer command).
namespace bririlin.unity.ui
{
	public class Dialog
	{
		// Show の返す値
		public const int BUTTON_OK = 1;
		public const int BUTTON_CANCEL = 2;
		public const int BUTTON_YES = 4;

		// プレイヤーが選ぶ、次のボタンつきダイアログの答え (0 なら取消). 1回で消える
		public static int answer_ = 0;

		private readonly int type_;
		private readonly string title_;
		private string text_ = string.Empty;
		private string[] buttons_;

		public Dialog(int type, string title)
		{
			type_ = type;
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public void SetButtons(string[] buttons)
		{
			buttons_ = buttons;
		}

		public int Show()
		{
			System.Console.WriteLine("Dialog: " + title_ + ": " + text_
				+ (buttons_ != null ? " [" + string.Join("/", buttons_) + "]" : string.Empty));
			if (buttons_ == null)
			{
				return BUTTON_OK;
			}
			int answer = (answer_ != 0) ? answer_ : BUTTON_CANCEL;
			answer_ = 0;
			return answer;
		}
	}
}
