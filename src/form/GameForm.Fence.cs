namespace form
{
	public partial class GameForm : MyFormBase
	{
		// 柵の種類 (0:柵なし) imgFence の (種類-1)/7 列目, (種類-1)%7 段目
		// 柵で囲うのは地面の絵の建物 (畑・庭など、DrawBillSample と同じ絵)
		public static int FenceOn(int TX, int TY)
		{
			// Only building tiles (MapIndex 3) are fenced, and for those MapData holds the
			// building index.
			int FenceOn_result = 0;
			if (MapIndex[TX][TY] == 3)
			{
				int g = KentikuGraph[BillKentiku[MapData[TX][TY]]];
				if (g == -6)
				{
					FenceOn_result = 2;
				}
				else if (g == -5)
				{
					FenceOn_result = 3;
				}
				else if (g == -15)
				{
					FenceOn_result = 8;
				}
				else if (g == -8)
				{
					FenceOn_result = 9;
				}
				else if (g == -9)
				{
					FenceOn_result = 10;
				}
			}
			return FenceOn_result;
		}

		// 坂の上の柵の種類 imgFence2 の (種類-1)/3 列目, (種類-1)%3 段目
		public static int MountFence(int TX, int TY)
		{
			int MountFence_result = 0;
			int a = FenceOn(TX, TY);
			if (a > 0)
			{
				// For type 9: (8 / 7) * 3 + 8 % 7 % 3 + 1 = 3 + 1 + 1 = 5.
				MountFence_result = (a - 1) / 7 * 3 + (a - 1) % 7 % 3 + 1;
			}
			return MountFence_result;
		}

		// 四辺のどこに柵を立てるか 0:Y-1側 1:X+1側 2:Y+1側 3:X-1側 (1:立てる)
		// 隣が同じ柵のマスならつながっているので立てない
		public static int[] SerchFence(int TX, int TY)
		{
			int[] SerchFence_result = new int[4];
			int[] sx = new int[] { 0, 1, 0, -1 };
			int[] sy = new int[] { -1, 0, 1, 0 };
			int a = FenceOn(TX, TY);
			if (a > 0)
			{
				for (int i = 0; i < 4; i++)
				{
					// Neighbours are read with no bounds check, so TX and TY must be at least one
					// tile in from the map edge.
					if (FenceOn(TX + sx[i], TY + sy[i]) != a)
					{
						SerchFence_result[i] = 1;
					}
				}
			}
			return SerchFence_result;
		}
	}
}
