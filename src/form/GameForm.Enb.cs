namespace form
{
	public partial class GameForm : MyFormBase
	{
		// 工芸品がまだ見つかっていない (KougeiEnabled 1:未発見 2:研究可 3:完成) なら 1
		public static int KouEnb(int TPoint)
		{
			int KouEnb_result = 0;
			// The index is checked against KougeiPoint, so a slot belonging to another point
			// returns 0.
			int i = KougeiPointIndex[TPoint];
			if (KougeiPoint[i] == TPoint && KougeiEnabled[i] == 1)
			{
				KouEnb_result = 1;
			}
			return KouEnb_result;
		}

		// 建物がまだ出ていない (KentikuEnabled 1:未発見 2:研究可 3:建築可) なら 1
		public static int KenEnb(int TPoint)
		{
			int KenEnb_result = 0;
			// Same check against KentikuPoint.
			int i = KentikuPointIndex[TPoint];
			if (KentikuPoint[i] == TPoint && KentikuEnabled[i] == 1)
			{
				KenEnb_result = 1;
			}
			return KenEnb_result;
		}
	}
}
