// Stand-in for java.lang.Math of the Java compatibility layer: abs with Java semantics (abs(MIN_VALUE) == MIN_VALUE, no exception).
namespace java.lang
{
	public class JMath
	{
		public static int Abs(int a)
		{
			return a < 0 ? unchecked(-a) : a;
		}

		public static long Abs(long a)
		{
			return a < 0 ? unchecked(-a) : a;
		}

		public static float Abs(float a)
		{
			return System.Math.Abs(a);
		}
	}
}
