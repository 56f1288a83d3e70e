// Stand-in for java.util.Random of the Java compatibility layer: Java's 48-bit linear congruential generator.
namespace java.util
{
	public class JRandom
	{
		private const long MULTIPLIER = 0x5DEECE66DL;
		private const long ADDEND = 0xBL;
		private const long MASK = (1L << 48) - 1;

		private long seed_;

		public JRandom()
		{
			// Two instances made within one clock tick get the same seed; Java's no-argument
			// Random varies the seed per instance.
			seed_ = (System.DateTime.UtcNow.Ticks ^ MULTIPLIER) & MASK;
		}

		public JRandom(long seed)
		{
			seed_ = (seed ^ MULTIPLIER) & MASK;
		}

		private int Next(int bits)
		{
			lock (this)
			{
				seed_ = unchecked(seed_ * MULTIPLIER + ADDEND) & MASK;
				return (int)((ulong)seed_ >> (48 - bits));
			}
		}

		// int の全範囲の乱数
		public int NextInt()
		{
			return Next(32);
		}
	}
}
