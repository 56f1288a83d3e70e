// Stand-in for java.lang.String's instance methods of the Java compatibility layer, as string extensions (charAt, substring, length).
namespace java.lang
{
	public static class StringEx
	{
		public static char CharAt(this string s, int index)
		{
			return s[index];
		}

		// Java の substring(begin, end): end は含まない
		public static string SubstringJ(this string s, int beginIndex, int endIndex)
		{
			return s.Substring(beginIndex, endIndex - beginIndex);
		}

		public static int Length(this string s)
		{
			return s.Length;
		}
	}
}
