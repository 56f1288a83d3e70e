namespace surface
{
	using TouchComponent = bririlin.unity.surface.TouchComponent;

	//==========================================================
	/**
	 * タッチした所に出る波紋.
	 */
	//==========================================================
	public class TouchEffect
	{
		/*種類*/
		public int type_;
		/*表示位置*/
		public int x_;
		public int y_;
		/*絵の番号(-1:なし)*/
		public int index_;
		/*タッチされた部品(null:なし)*/
		public TouchComponent component_;
		/*横の速さ*/
		public float vx_;
		/*種類ごとの引数*/
		public int[] arg_;
		/*表示するサーフェイス*/
		public GameView surface_;

		public TouchEffect(GameView surface, int type, int x, int y, int index, TouchComponent component)
		{
			surface_ = surface;
			type_ = type;
			x_ = x;
			y_ = y;
			index_ = index;
			component_ = component;
		}
	}
}
