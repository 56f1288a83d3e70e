// Stand-in for the bririlin framework's Graphics (renderer not rebuilt): nothing is painted. The text of
// DrawString/DrawStringBold is kept with its position (origin included) so that a host can print the screen.
// Drawing an Offscreen's image runs its render method, and the text drawn there is added at its place on the screen.
using System.Collections.Generic;
using bririlin.unity.util;

namespace bririlin.unity.ui
{
	public class Graphics
	{
		// 画面に置かれた文字列 (原点込みの位置)
		public class Text
		{
			public string text;
			public int x;
			public int y;
			public int color;

			public override string ToString()
			{
				return "(" + x + "," + y + ") " + text;
			}
		}

		private readonly List<Text> texts_ = new List<Text>();
		private readonly MeshManager meshManager_ = new MeshManager();
		private int color_ = GetColorOfRGB(0, 0, 0);
		private Font font_ = new Font();
		private int originX_;
		private int originY_;
		private bool linearFilter_;

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return (0xff << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}

		public static void SetAutoTextLayout(bool enable)
		{
		}

		// 1フレーム分の記録を消す (描画の始め)
		public void Clear()
		{
			texts_.Clear();
			originX_ = 0;
			originY_ = 0;
		}

		public List<Text> GetTexts()
		{
			return texts_;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public int GetColor()
		{
			return color_;
		}

		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(string name)
		{
			return font_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetClip(float x, float y, float width, float height)
		{
		}

		public void ClearClip()
		{
		}

		public void SetFlipMode()
		{
			SetFlipMode(0);
		}

		public void SetFlipMode(int mode)
		{
		}

		public void SetRenderMode()
		{
		}

		public void SetRenderMode(int mode, int alpha)
		{
		}

		public void SetRenderMode(int mode, int src, int dst)
		{
		}

		public bool IsLinearFilter()
		{
			return linearFilter_;
		}

		public void LinearFilter(bool enable)
		{
			linearFilter_ = enable;
		}

		public MeshManager GetMeshManager()
		{
			return meshManager_;
		}

		public void FillRect(float x, float y, float width, float height)
		{
		}

		public void DrawRect(float x, float y, float width, float height)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public void DrawImage(Image img, float x, float y, float sx, float sy, float width, float height)
		{
			Paint(img, x, y, sx, sy, 1f, 1f);
		}

		public void DrawScaledImage(Image img, float x, float y, float width, float height, float sx, float sy, float swidth, float sheight)
		{
			Paint(img, x, y, sx, sy, (swidth != 0) ? width / swidth : 1f, (sheight != 0) ? height / sheight : 1f);
		}

		// Offscreen の画像なら描く前に中身を描かせ、そこに書かれた文字列を画面の位置に移して加える
		private void Paint(Image img, float x, float y, float sx, float sy, float scaleX, float scaleY)
		{
			if (img == null || img.offscreen_ == null)
			{
				return;
			}
			Graphics og = img.offscreen_.Render();
			if (og == null)
			{
				return;
			}
			foreach (Text t in og.texts_)
			{
				AddText(t.text, x + (t.x - sx) * scaleX, y + (t.y - sy) * scaleY, t.color);
			}
		}

		public void DrawString(string str, float x, float y)
		{
			DrawString(str, x, y, 0);
		}

		public void DrawString(string str, float x, float y, int anchor)
		{
			AddText(str, x, y, color_);
		}

		public void DrawString(int value, float x, float y, int anchor)
		{
			AddText(value.ToString(), x, y, color_);
		}

		public void DrawString(TextFormat format, string str, float x, float y)
		{
			AddText(str, x, y, color_);
		}

		public void DrawString(TextFormat format, string str, float x, float y, int anchor)
		{
			AddText(str, x, y, color_);
		}

		public void DrawStringBold(string str, float x, float y, int color, int anchor)
		{
			AddText(str, x, y, color);
		}

		private void AddText(string str, float x, float y, int color)
		{
			Text t = new Text();
			t.text = str;
			t.x = originX_ + (int)x;
			t.y = originY_ + (int)y;
			t.color = color;
			texts_.Add(t);
		}
	}
}
