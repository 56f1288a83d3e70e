/*
 * Shows an exception's text as a full-screen page. The constructor splits the text into lines
 * once, and each Draw paints a white background with every line in black, LINE_HEIGHT apart.
 */
namespace form
{
	using Graphics = bririlin.unity.ui.Graphics;

	//==========================================================
	/**
	 * 例外の内容を表示するフォーム.
	 * 起動エラーのとき # キーが押されていれば BootForm が出す.
	 */
	//==========================================================
	public class SpForm : MyFormBase
	{
		private const int LINE_HEIGHT = 14;

		private string[] lines_;

		public SpForm(System.Exception e)
			: base(main.AppData.FORMID_PRINT)
		{
			// A null exception gives a single empty line. Removing carriage returns before
			// splitting on newlines keeps CRLF text free of stray characters.
			lines_ = (e != null ? e.ToString() : string.Empty).Replace("\r", string.Empty).Split('\n');
		}

		public override string ToString()
		{
			return "SpForm";
		}

		public override bool Init()
		{
			base.Init();
			return true;
		}

		public override bool Update()
		{
			base.Update();
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			for (int i = 0; i < lines_.Length; i++)
			{
				g.DrawString(lines_[i], 2, LINE_HEIGHT * (i + 1));
			}
		}
	}
}
