// Stand-in for the bririlin framework's SecureLong (the maker's library, not served): holds a long
// (the memory scrambling of the original is not rebuilt).
namespace bririlin.unity.util
{
	public class SecureLong
	{
		private readonly long value_;

		public SecureLong(long value)
		{
			value_ = value;
		}

		public long Get()
		{
			return value_;
		}
	}
}
