// Stand-in for the bririlin framework's BririlinMath (the maker's library, not served): hit tests.
using bririlin.unity.m3d4.util3d;

namespace bririlin.unity.math
{
	public class BririlinMath
	{
		public static bool CheckHitPointRect(int px, int py, int x, int y, int width, int height)
		{
			return x <= px && px < x + width && y <= py && py < y + height;
		}

		// 多角形 (各頂点の X と Z) の内側に点 (x, y) があるか (交差数判定)
		public static bool IsContainPoint(Vector3D[] polygon, int x, int y)
		{
			bool inside = false;
			for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
			{
				float xi = polygon[i].GetX(), yi = polygon[i].GetZ();
				float xj = polygon[j].GetX(), yj = polygon[j].GetZ();
				if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
				{
					inside = !inside;
				}
			}
			return inside;
		}
	}
}
