// Stand-in for java.lang.String's static members of the Java compatibility layer (new String(byte[]), String.valueOf).
namespace java.lang
{
	public class JString
	{
		// new String(bytes)
		public static string New(byte[] bytes)
		{
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		public static string ValueOf(long l)
		{
			return l.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
