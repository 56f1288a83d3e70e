// Stand-in for UnityEngine.Application (Unity engine, not rebuilt): no browser here, OpenURL prints the URL to standard output.
namespace UnityEngine
{
	public class Application
	{
		public static void OpenURL(string url)
		{
			System.Console.WriteLine(url);
		}
	}
}
