// Stand-in for the bririlin framework's TextFormat (the maker's library, not served): the text format
// string the forms pass with DrawString (e.g. "11,-27,+1"), kept as given for the renderer.
namespace bririlin.unity.util
{
	public class TextFormat
	{
		public readonly string format_;

		private TextFormat(string format)
		{
			format_ = format;
		}

		public static TextFormat Create(string format)
		{
			return new TextFormat(format);
		}
	}
}
