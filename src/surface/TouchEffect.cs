/*
 * Records a ripple together with its view, so that TouchEffectManager can drop it along with that
 * view.
 */
namespace surface
{
	//==========================================================
	/**
	 * タッチした所に出る波紋.
	 */
	//==========================================================
	public class TouchEffect
	{
		/*横の速さ*/
		public float vx_;
		/*種類ごとの引数*/
		public int[] arg_;
		/*表示するサーフェイス*/
		public GameView surface_;

		public TouchEffect(GameView surface)
		{
			surface_ = surface;
		}
	}
}
