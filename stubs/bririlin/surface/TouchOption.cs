// Stand-in for the bririlin framework's TouchOption (the maker's library, not served): the settings of a
// touch area built by chained calls. Only the margins (left, right, top, bottom) widen the area here; the
// arguments, extended values, flags and drag divisions go nowhere.
namespace bririlin.unity.surface
{
	public class TouchOption
	{
		public int marginLeft_;
		public int marginRight_;
		public int marginTop_;
		public int marginBottom_;

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int arg)
		{
			return new TouchOption();
		}

		public static TouchOption Create(int[] args)
		{
			return new TouchOption();
		}

		public static TouchOption Drag(int divX, int divY)
		{
			return new TouchOption();
		}

		// (x, y, width, height) の範囲をドラッグする (スライダー)
		public static TouchOption Drag(int x, int y, int width, int height, int divX, int divY)
		{
			return new TouchOption();
		}

		public TouchOption ExtendValues(int value)
		{
			return this;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			marginLeft_ = left;
			marginRight_ = right;
			marginTop_ = top;
			marginBottom_ = bottom;
			return this;
		}

		public TouchOption Flag(int flag)
		{
			return this;
		}
	}
}
