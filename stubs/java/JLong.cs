// Stand-in for java.lang.Long of the Java compatibility layer: parseLong.
namespace java.lang
{
	public class JLong
	{
		// 数字以外があれば例外 (Java の NumberFormatException に相当)
		public static long ParseLong(string s)
		{
			// Overflow throws OverflowException here, not Java's NumberFormatException.
			return long.Parse(s, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
