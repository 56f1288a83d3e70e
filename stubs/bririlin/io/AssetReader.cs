// Stand-in for the bririlin framework's AssetReader (the maker's library, not served). The resource files of
// this build are plain, so the security settings it is given go nowhere and nothing is decrypted.
namespace bririlin.unity.io
{
	public class AssetReader
	{
		public static void SetSecurity(long[] keys, bool enable)
		{
		}
	}
}
