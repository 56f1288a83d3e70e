// Stand-in for the bririlin framework's XInt (the maker's library, not served): holds an int
// (the memory scrambling of the original is not rebuilt).
namespace bririlin.unity.secure
{
	public struct XInt
	{
		private readonly int value_;

		public XInt(int value)
		{
			value_ = value;
		}

		public static implicit operator XInt(int value)
		{
			return new XInt(value);
		}

		public static implicit operator int(XInt x)
		{
			return x.value_;
		}
	}
}
