// Stand-in for the bririlin framework's AssetReader (the maker's library, not served): keeps the
// security settings it is given. The resource files of this build are plain, so nothing is decrypted.
namespace bririlin.unity.io
{
	public class AssetReader
	{
		private static long[] keys_;
		private static bool enable_;

		public static void SetSecurity(long[] keys, bool enable)
		{
			keys_ = keys;
			enable_ = enable;
		}
	}
}
