// Stand-in for the bririlin framework's Font (renderer not rebuilt): measures text as a fixed-pitch font,
// half width for ASCII and half-width kana, full width for the rest.
namespace bririlin.unity.ui
{
	public class Font
	{
		private int size_ = 12;

		public void SetSize(int size, bool bold)
		{
			size_ = size;
		}

		public int StringWidth(string str)
		{
			int w = 0;
			foreach (char c in str)
			{
				bool half = c < 0x100 || (c >= 0xff61 && c <= 0xff9f);
				w += half ? size_ / 2 : size_;
			}
			return w;
		}
	}
}
