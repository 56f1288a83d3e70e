// Stand-in for java.lang.Thread of the Java compatibility layer, on System.Threading.
namespace java.lang
{
	public class JThread
	{
		private readonly System.Threading.Thread thread_;

		public JThread(JRunnable r) : this(new System.Threading.ThreadStart(r.Run))
		{
		}

		public JThread(System.Threading.ThreadStart start)
		{
			thread_ = new System.Threading.Thread(start);
			// Unity と同じく、アプリの終了で一緒に終わる
			thread_.IsBackground = true;
		}

		public void Start()
		{
			thread_.Start();
		}

		/// <summary>
		/// A value of -1 waits forever here; Java's Thread.sleep throws on negatives.
		/// </summary>
		public static void Sleep(long millis)
		{
			System.Threading.Thread.Sleep(System.TimeSpan.FromMilliseconds(millis));
		}

		public static void Yield()
		{
			System.Threading.Thread.Yield();
		}
	}
}
