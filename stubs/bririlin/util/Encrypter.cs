// Stand-in for the bririlin framework's Encrypter (the maker's library, not served). The record stores of this
// build are written plain, so the encryption key it is given goes nowhere.
namespace bririlin.unity.util
{
	public class Encrypter
	{
		public static void SetEncryptionKey(byte[] key)
		{
		}
	}
}
