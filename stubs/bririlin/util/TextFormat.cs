// Stand-in for the bririlin framework's TextFormat (the maker's library, not served): the text format
// string the forms pass with DrawString (e.g. "11,-27,+1"); the renderer is not rebuilt, so it goes nowhere.
namespace bririlin.unity.util
{
	public class TextFormat
	{
		public static TextFormat Create(string format)
		{
			return new TextFormat();
		}
	}
}
