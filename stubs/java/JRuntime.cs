// Stand-in for java.lang.Runtime of the Java compatibility layer: the one runtime and its free memory.
namespace java.lang
{
	public class JRuntime
	{
		private static readonly JRuntime runtime_ = new JRuntime();

		public static JRuntime GetRuntime()
		{
			return runtime_;
		}

		// 使えるメモリの残り (バイト)
		public long FreeMemory()
		{
			System.GCMemoryInfo info = System.GC.GetGCMemoryInfo();
			// This is memory the GC may still use overall, not Java's free space inside the heap
			// already taken.
			return System.Math.Max(0L, info.TotalAvailableMemoryBytes - System.GC.GetTotalMemory(false));
		}
	}
}
