// Stand-in for the bririlin framework's TouchOption (the maker's library, not served): the settings of a
// touch area built by chained calls: arguments (a row height, or a scroll list {count, visible, value type}),
// extended value, margins (left, right, top, bottom), flags, and drag divisions.
namespace bririlin.unity.surface
{
	public class TouchOption
	{
		public int[] args_ = new int[0];
		public int extendValue_;
		public int marginLeft_;
		public int marginRight_;
		public int marginTop_;
		public int marginBottom_;
		public int flag_;
		public bool drag_;
		public int divX_;
		public int divY_;

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int arg)
		{
			return Create(new int[] { arg });
		}

		public static TouchOption Create(int[] args)
		{
			TouchOption o = new TouchOption();
			o.args_ = args;
			return o;
		}

		// ドラッグで値を変える: divX, divY = 横・縦の刻み数
		public static TouchOption Drag(int divX, int divY)
		{
			TouchOption o = new TouchOption();
			o.drag_ = true;
			o.divX_ = divX;
			o.divY_ = divY;
			return o;
		}

		// (x, y, width, height) の範囲をドラッグする (スライダー)
		public static TouchOption Drag(int x, int y, int width, int height, int divX, int divY)
		{
			TouchOption o = Drag(divX, divY);
			o.args_ = new int[] { x, y, width, height };
			return o;
		}

		public TouchOption ExtendValues(int value)
		{
			extendValue_ = value;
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
			flag_ |= flag;
			return this;
		}
	}
}
