// Stand-in for UnityEngine.PlayerPrefs (Unity engine, not rebuilt): preferences kept in memory for the run.
namespace UnityEngine
{
	public class PlayerPrefs
	{
		private static readonly System.Collections.Generic.Dictionary<string, int> ints_ = new System.Collections.Generic.Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			lock (ints_)
				return ints_.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			lock (ints_)
				ints_[key] = value;
		}
	}
}
