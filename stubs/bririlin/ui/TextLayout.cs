// Stand-in for the bririlin framework's TextLayout (renderer not rebuilt): Draw draws the text line by line
// (split at '\n') through Graphics, so the text reaches the screen record; the layout settings go nowhere.
namespace bririlin.unity.ui
{
	public class TextLayout
	{
		private const int LINE_HEIGHT = 12;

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
		}

		public void SetSpeed(int speed)
		{
		}

		public void SetColor(int color)
		{
		}

		public void SetLineSpace(int lineSpace)
		{
		}

		public void SetText(string text)
		{
		}
	}
}
