// Stand-in for the bririlin framework's Graph (the maker's library, not served): interpolation helpers.
namespace bririlin.unity.graph
{
	public class Graph
	{
		// from から to へ duration フレームで直線的に変わる値の t フレーム目 (範囲外は端の値)
		public static int Easing(int from, int to, int duration, int t)
		{
			if (t <= 0 || duration <= 0)
			{
				return (t <= 0) ? from : to;
			}
			if (t >= duration)
			{
				return to;
			}
			return from + (to - from) * t / duration;
		}
	}
}
