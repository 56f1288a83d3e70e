// Stand-in for the bririlin framework's StringUtil (the maker's library, not served): padding,
// splitting and the <0>, <1>, ... placeholders of the game's texts.
namespace bririlin.unity.util
{
	public class StringUtil
	{
		public static string FormatString(string str, int len)
		{
			return FormatString(str, len, ' ', true);
		}

		public static string FormatString(string str, int len, char padding)
		{
			return FormatString(str, len, padding, true);
		}

		// right: 右寄せ (左を埋める)。false なら左寄せ (右を埋める)
		public static string FormatString(string str, int len, char padding, bool right)
		{
			return right ? str.PadLeft(len, padding) : str.PadRight(len, padding);
		}

		// 区切りごとに分ける (空の要素も残す)
		public static string[] Split(string str, string separator)
		{
			return str.Split(separator);
		}

		// <0>, <1>, ... をタブ区切りの arg の各要素で置き換える
		public static string Replace(string text, string arg)
		{
			string[] args = arg.Split('\t');
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", args[i]);
			}
			return text;
		}

		public static string Replace(string text, string oldStr, string newStr)
		{
			return text.Replace(oldStr, newStr);
		}
	}
}
