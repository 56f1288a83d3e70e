// Stand-in for the bririlin framework's Encrypter (the maker's library, not served): keeps the
// encryption key it is given. The record stores of this build are written plain.
namespace bririlin.unity.util
{
	public class Encrypter
	{
		private static byte[] key_;

		public static void SetEncryptionKey(byte[] key)
		{
			key_ = key;
		}
	}
}
