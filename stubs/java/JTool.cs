// Stand-in for the Java port's JTool helper: MakeArray builds a rectangular jagged array, like Java's new T[a][b].
namespace java.util
{
	public class JTool
	{
		// MakeArray<int[][]>(4, 4) == new int[4][4]
		public static T MakeArray<T>(params int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static System.Array Make(System.Type type, int[] dims, int level)
		{
			System.Type elem = type.GetElementType();
			System.Array a = System.Array.CreateInstance(elem, dims[level]);
			if (level + 1 < dims.Length)
			{
				for (int i = 0; i < dims[level]; i++)
					a.SetValue(Make(elem, dims, level + 1), i);
			}
			return a;
		}
	}
}
