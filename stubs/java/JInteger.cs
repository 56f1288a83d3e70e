// Stand-in for java.lang.Integer of the Java compatibility layer: parseInt / toString.
namespace java.lang
{
	public class JInteger
	{
		// 数字以外があれば例外 (Java の NumberFormatException に相当)
		public static int ParseInt(string s)
		{
			// Bad text throws FormatException and overflow OverflowException, where Java throws
			// NumberFormatException for both.
			return int.Parse(s, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string ToString(int i)
		{
			return i.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
