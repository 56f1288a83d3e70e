// Stand-in for the bririlin framework's Image (renderer not rebuilt): a blank placeholder of the asked size.
namespace bririlin.unity.ui
{
	public class Image
	{
		public enum Format { RGBA32, ARGB32 }
		public enum Filter { Point, Bilinear }

		private int width_;
		private int height_;
		// Offscreen の画像のとき、その持ち主
		internal graphics.Offscreen offscreen_;

		public Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		public void Dispose()
		{
			width_ = 0;
			height_ = 0;
		}

		public override string ToString()
		{
			return "Image[" + width_ + "x" + height_ + "]";
		}
	}
}
