// Stand-in for the bririlin framework's Log (the maker's library, not served): writes to standard
// error when Config.PRINT is on.
namespace bririlin.unity.util
{
	public class Log
	{
		public static void Info(object msg)
		{
			Info(msg, null);
		}

		public static void Info(object msg, System.Exception e)
		{
			if (bririlin.common.cfg.Config.PRINT)
			{
				System.Console.Error.WriteLine(e == null ? "" + msg : msg + " " + e);
			}
		}
	}
}
