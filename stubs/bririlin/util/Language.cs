// Stand-in for the bririlin framework's Language (the maker's library, not served): the language of
// the system (the current UI culture; "ja" when it names none). This build carries only the game's
// Japanese texts, so TranslateText gives the text back as it is.
namespace bririlin.unity.util
{
	public class Language
	{
		public static string GetLanguageCode()
		{
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;
			if (ci.Name.Length == 0)
			{
				return "ja";
			}
			if (ci.Name == "zh-CN")
			{
				return ci.Name;
			}
			return ci.TwoLetterISOLanguageName;
		}

		public static bool Japanese()
		{
			return GetLanguageCode() == "ja";
		}

		public static bool English()
		{
			return GetLanguageCode() == "en";
		}

		// 翻訳表はないので日本語のまま
		public static string TranslateText(string text, bool cache)
		{
			return text;
		}
	}
}
