// Stand-in for the bririlin framework's TextLayout (renderer not rebuilt): keeps the text and layout settings
// and draws the text line by line (split at '\n') through Graphics, so the text reaches the screen record.
namespace bririlin.unity.ui
{
	public class TextLayout
	{
		private const int LINE_HEIGHT = 12;

		private int width_;
		private int height_;
		private int speed_;
		private int color_;
		private int lineSpace_;
		private string text_ = string.Empty;

		public static void Draw(Graphics g, string text, int x, int y, int width, int height, int color, int lineSpace, int anchor)
		{
			int saved = g.GetColor();
			g.SetColor(color);
			string[] lines = (text ?? string.Empty).Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				g.DrawString(lines[i], x, y + i * (LINE_HEIGHT + lineSpace));
			}
			g.SetColor(saved);
		}

		public void SetSize(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetLineSpace(int lineSpace)
		{
			lineSpace_ = lineSpace;
		}

		public void SetText(string text)
		{
			text_ = text;
		}
	}
}
