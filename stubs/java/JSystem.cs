// Stand-in for java.lang.System of the Java compatibility layer: arraycopy, currentTimeMillis, gc.
namespace java.lang
{
	public class JSystem
	{
		public static void Arraycopy(System.Array src, int srcPos, System.Array dest, int destPos, int length)
		{
			// Array.Copy widens primitives (int[] into long[]), where Java's arraycopy throws
			// ArrayStoreException.
			System.Array.Copy(src, srcPos, dest, destPos, length);
		}

		// 1970-01-01 UTC からのミリ秒
		public static long CurrentTimeMillis()
		{
			return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static void Gc()
		{
			System.GC.Collect();
		}
	}
}
