// Stand-in for the bririlin framework's FastVector (the maker's library, not served): a growable list.
namespace bririlin.unity.util
{
	public class FastVector
	{
		private readonly System.Collections.Generic.List<object> list_ = new System.Collections.Generic.List<object>();

		public int Size()
		{
			return list_.Count;
		}

		public void RemoveAllElements()
		{
			list_.Clear();
		}
	}
}
