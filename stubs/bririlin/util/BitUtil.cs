// Stand-in for the bririlin framework's BitUtil (the maker's library, not served): flag bits in an int.
namespace bririlin.unity.util
{
	public class BitUtil
	{
		public static bool Check(int flag, int bit)
		{
			return (flag & bit) != 0;
		}

		public static int On(int flag, int bit)
		{
			return flag | bit;
		}

		public static int Off(int flag, int bit)
		{
			return flag & ~bit;
		}
	}
}
