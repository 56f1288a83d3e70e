// Stand-in for UnityEngine.Debug (Unity engine, not rebuilt): warnings go to standard error.
namespace UnityEngine
{
	public class Debug
	{
		// 呼び出し側は LogWarning(x) と LogWarning(new object[] { x }) の両方を使う
		public static void LogWarning(params object[] message)
		{
			System.Console.Error.WriteLine(string.Join(" ", message));
		}
	}
}
